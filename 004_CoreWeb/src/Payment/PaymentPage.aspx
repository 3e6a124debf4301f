<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.Payment.PaymentPage" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="PaymentByAccountPage">
        <h1><%= HttpUtility.HtmlEncode(Metadata.Name) %></h1>
        <dl>
            <dt>Current balance</dt><dd><%= CurrentBalance %></dd>
            <dt><%= Config<UI>.Current.GrandTotal %></dt><dd><%= GrandTotal %></dd>
            <dt>Balance after payment</dt><dd><%= EstimatedBalance %></dd>
        </dl>
        <div class="Buttons">
            <common:SpanButton ID="CancelButton" runat="server" OnClick="CancelHandler" />
            <% if (IsPaymentByAccountEnabled) { %>
            <common:SpanButton ID="DoPaymentButton" runat="server" OnClick="DoPaymentHandler" />
            <% } %>
        </div>
    </div>
</asp:Content>
