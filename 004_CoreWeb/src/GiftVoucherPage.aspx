<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.GiftVoucherPage" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="vouchers" TagName="VoucherDetails" Src="~/Controls/Vouchers/VoucherDetails.ascx" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="GiftVoucherPage">
        <h1><%= HttpUtility.HtmlEncode(CurrentProduct.Title) %></h1>
        <p class="Availability"><%= Availability %></p>
        <vouchers:VoucherDetails ID="Details" runat="server" />
    </div>
</asp:Content>
