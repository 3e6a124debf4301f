<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Profile" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupActionResult" Src="~/Controls/Common/PopupActionResult.ascx" %>
<%@ Register TagPrefix="customers" TagName="CustomerDetailsForm" Src="~/Controls/Customers/CustomerDetailsForm.ascx" %>
<%@ Register TagPrefix="customers" TagName="SubscriptionInformation" Src="~/Controls/Customers/SubscriptionInformation.ascx" %>
<asp:Content ID="HeaderContent" ContentPlaceHolderID="Header" runat="server">
    <script type="text/javascript" src="<%= ResolveUrl("~/Files/js/Core.Web.Shopping.js") %>"></script>
</asp:Content>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="ProfilePage">
        <h1><%= Config<MetaDataConfig>.Current.ProfileHeader %></h1>
        <common:PopupActionResult ID="ActionResultView" runat="server" />
        <customers:CustomerDetailsForm ID="DetailsForm" runat="server" />
        <customers:SubscriptionInformation ID="SubscriptionInformation" runat="server" />
        <div class="Buttons">
            <common:SpanButton ID="SaveButton" runat="server" OnClick="SaveHandler" />
            <common:SpanButton ID="CancelButton" runat="server" OnClick="Cancel" />
        </div>
    </div>
</asp:Content>
