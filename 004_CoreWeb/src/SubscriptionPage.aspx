<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.SubscriptionPage" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="subscriptions" TagName="SubscriptionDetails" Src="~/Controls/Subscriptions/SubscriptionDetails.ascx" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="SubscriptionPage">
        <h1><%= HttpUtility.HtmlEncode(CurrentProduct.Title) %></h1>
        <subscriptions:SubscriptionDetails ID="Details" runat="server" />
    </div>
</asp:Content>
