<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Authorization" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="customers" TagName="CustomerDetailsForm" Src="~/Controls/Customers/CustomerDetailsForm.ascx" %>
<%@ Register TagPrefix="basket" TagName="GoogleCheckoutButton" Src="~/Controls/Basket/GoogleCheckoutButton.ascx" %>
<%@ Register TagPrefix="nbll" Namespace="norteNia.BLL.Ajax" Assembly="norteNia.BLL" %>
<asp:Content ID="AuthorizationContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <h1><%= MetaDataConfig.Current.AuthorizationHeader %></h1>
    <p>
        <%= string.Format(UI.Current.LoginMessageTemplate, "LoginLink") %>
        <% if (IsCheckoutWithoutRegistrationEnabled) { %><%= string.Format(UI.Current.CheckoutWithoutRegistrationTemplate, UrlBuilder.Checkout) %><% } %>
    </p>
    <div class="GoogleCheckout">
        <basket:GoogleCheckoutButton ID="GCheckoutButton" runat="server" OnClick="GoogleCheckoutHandler" />
    </div>
    <h2><%= UI.Current.RegistrationSectionTitle %></h2>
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
