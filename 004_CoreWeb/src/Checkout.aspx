<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Checkout" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="customers" TagName="CheckoutDetailsEditor" Src="~/Controls/Customers/CheckoutDetailsEditor.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="HeaderContent" ContentPlaceHolderID="Header" runat="server">
    <script type="text/javascript" src="<%= ResolveUrl("~/Files/js/Core.Web.Shopping.js") %>"></script>
</asp:Content>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="CheckoutPage">
        <h1><%= HttpUtility.HtmlEncode(Metadata.Name) %></h1>
        <nbll:UpdatePanel ID="DetailsUpdatePanel" runat="server">
            <ContentTemplate>
                <customers:CheckoutDetailsEditor ID="CheckoutForm" runat="server" />
                <div class="Buttons">
                    <common:SpanButton ID="SaveButton" runat="server" OnClick="SaveHandler" />
                    <common:SpanButton ID="ResetButton" runat="server" OnClick="ResetFields" />
                </div>
            </ContentTemplate>
        </nbll:UpdatePanel>
    </div>
</asp:Content>
