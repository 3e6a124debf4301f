<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.OrderDetails" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="customers" TagName="OrderDetailsView" Src="~/Controls/Customers/OrderDetailsView.ascx" %>
<asp:Content ID="HeaderContent" ContentPlaceHolderID="Header" runat="server">
    <script type="text/javascript" src="<%= ResolveUrl("~/Files/js/Core.Web.Shopping.js") %>"></script>
</asp:Content>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="OrderDetailsPage">
        <h1><%= HttpUtility.HtmlEncode(Metadata.Name) %></h1>
        <customers:OrderDetailsView ID="Details" runat="server" />
        <div class="Buttons">
            <common:SpanButton ID="BackButton" runat="server" OnClick="BackButtonHandler" />
        </div>
    </div>
</asp:Content>
