<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Core.Web.SelectPaymentMethod" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Shopping" %>
<%@ Register TagPrefix="layout" TagName="BreadCrumbs" Src="~/Controls/Layout/BreadCrumbs.ascx" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupActionResult" Src="~/Controls/Common/PopupActionResult.ascx" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="Content" runat="server">
    <layout:BreadCrumbs ID="BreadCrumbs" runat="server" />
    <div class="SelectPaymentMethodPage">
        <h1><%= HttpUtility.HtmlEncode(Metadata.Name) %></h1>
        <common:PopupActionResult ID="ActionResultView" runat="server" />
        <p class="GrandTotal"><%= Config<UI>.Current.GrandTotal %>: <strong><%= UserMoney(BasketStorage.Instance.GrandTotal) %></strong></p>
        <asp:Repeater ID="PaymentMethods" runat="server">
            <HeaderTemplate><ul class="PaymentMethods"></HeaderTemplate>
            <ItemTemplate>
                <li>
                    <input type="radio" name="<%= PaymentMethodField %>" id="PaymentMethod<%# Eval("PaymentTypeID") %>" value="<%# Eval("PaymentTypeID") %>" />
                    <label for="PaymentMethod<%# Eval("PaymentTypeID") %>"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Name"))) %></label>
                </li>
            </ItemTemplate>
            <FooterTemplate></ul></FooterTemplate>
        </asp:Repeater>
        <div class="Buttons">
            <common:SpanButton ID="BackButton" runat="server" OnClick="BackHandler" />
            <common:SpanButton ID="ProceedToPayment" runat="server" OnClick="ProceedToPaymentHandler" />
        </div>
    </div>
</asp:Content>
