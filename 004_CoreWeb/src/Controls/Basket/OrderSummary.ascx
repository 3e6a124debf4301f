<%@ Control Language="C#" Inherits="Core.Web.Controls.Basket.OrderSummary" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Shopping" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Import Namespace="Core.Web.Objects.Presentation" %>
<%@ Register TagPrefix="common" TagName="PopupValidationSummary" Src="~/Controls/Common/PopupValidationSummary.ascx" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="nci" Namespace="norteNia.Controls.Inputs" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="basketc" Namespace="Core.Web.Controls.Basket" Assembly="Core.Web" %>
<div id="<%= ClientID %>" class="OrderSummary">
    <common:PopupValidationSummary ID="PopupSummary" runat="server" />
    <div class="TableData">
        <table>
            <thead>
                <tr>
                    <% if (ContainsComplexItems) { %><th class="first">&nbsp;</th><% } %>
                    <th><%= Config<UI>.Current.ProductCodeColumnName %></th>
                    <th><%= Config<UI>.Current.ProductNameColumnName %></th>
                    <th><%= Config<UI>.Current.QuantityColumnName %></th>
                    <th><%= Config<UI>.Current.PriceColumnName %></th>
                    <th><%= Config<UI>.Current.SubtotalColumnName %></th>
                    <% if (ShowDiscount) { %><th><%= Config<UI>.Current.Discount %></th><% } %>
                </tr>
            </thead>
            <tbody>
                <%= Html.OrderSummary(BasketStorage.Instance.OrderItems, ShowDiscount, ContainsComplexItems, false) %>
            </tbody>
            <tfoot>
                <tr class="Total">
                    <td colspan="<%= ColumnCount - 1 + (ContainsComplexItems ? 1 : 0) %>"><%= Config<UI>.Current.Total %></td>
                    <td><%= UserMoney(BasketStorage.Instance.Total) %></td>
                </tr>
                <tr class="Vat">
                    <td colspan="<%= ColumnCount - 1 + (ContainsComplexItems ? 1 : 0) %>">VAT</td>
                    <td><%= Vat %></td>
                </tr>
                <tr class="Shipping"<%= IsDownloadable ? " style=\"display: none;\"" : string.Empty %>>
                    <td colspan="<%= ColumnCount - 1 + (ContainsComplexItems ? 1 : 0) %>">
                        <core:FieldView ID="ShippingMethodListView" runat="server" InputToDisplayID="ShippingMethodList" />
                        <basketc:DeliveryList ID="ShippingMethodList" runat="server" AutoPostBack="true" />
                    </td>
                    <td><%= Delivery != null ? UserMoney(Delivery.Price) : string.Empty %></td>
                </tr>
                <% if (ShowDiscount) { %>
                <tr class="Discount">
                    <td colspan="<%= ColumnCount - 1 + (ContainsComplexItems ? 1 : 0) %>"><%= Config<UI>.Current.Discount %></td>
                    <td>-<%= UserMoney(BasketStorage.Instance.DiscountAmount) %></td>
                </tr>
                <% } %>
                <% if (ShowVouchers) { %>
                <tr class="Vouchers">
                    <td colspan="<%= ColumnCount - 1 + (ContainsComplexItems ? 1 : 0) %>"><%= Config<UI>.Current.GiftVouchersAmount %></td>
                    <td>-<%= UserMoney(BasketStorage.Instance.GiftVouchersAmount) %></td>
                </tr>
                <% } %>
                <tr class="GrandTotal">
                    <td colspan="<%= ColumnCount - 1 + (ContainsComplexItems ? 1 : 0) %>"><%= Config<UI>.Current.GrandTotal %></td>
                    <td><strong><%= UserMoney(GrandTotal) %></strong></td>
                </tr>
            </tfoot>
        </table>
    </div>
    <core:FieldView ID="DiscountCodeFieldView" runat="server" Visible="false" />
    <div class="Agreement">
        <core:CheckBox ID="IAgree" runat="server" />
        <label for="<%= IAgree.ClientID %>"><%= string.Format(Config<UI>.Current.TermsAgreementTemplate, ContentPageManager.TermsAndConditions != null ? UrlBuilder.GetContentPageUrl(ContentPageManager.TermsAndConditions) : "#") %></label>
        <nci:CustomValidator ID="AgreeValidator" runat="server" OnServerValidate="ValidateIsAgree" Display="None" EnableClientScript="false" />
    </div>
</div>
