<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Login" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="customers" TagName="CustomerDetailsForm" Src="~/Controls/Customers/CustomerDetailsForm.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="LoginContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <h1><%= UI.Current.RegistrationSectionTitle %></h1>
    <p><%= string.Format(UI.Current.LoginMessageTemplate, "LoginLink") %></p>
    <nbll:UpdatePanel ID="DetailsUpdatePanel" runat="server">
        <ContentTemplate>
            <customers:CustomerDetailsForm ID="DetailsForm" runat="server" />
            <div class="Buttons">
                <common:SpanButton ID="SaveButton" runat="server" OnClick="SaveHandler" />
                <common:SpanButton ID="ResetButton" runat="server" OnClick="ResetFields" />
            </div>
        </ContentTemplate>
    </nbll:UpdatePanel>
</asp:Content>
