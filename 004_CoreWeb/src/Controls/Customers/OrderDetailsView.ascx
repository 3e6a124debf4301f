<%@ Control Language="C#" Inherits="Core.Web.Controls.Customers.OrderDetailsView" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<div id="<%= ClientID %>" class="OrderDetailsView">
    <dl class="OrderInfo">
        <dt><%= Config<UI>.Current.OrderNumber %></dt><dd><%= CurrentOrder.OrderID %></dd>
        <dt><%= Config<UI>.Current.Date %></dt><dd><%= FormatProvider.FormatDate(CurrentOrder.PostedDate) %></dd>
        <% if (!string.IsNullOrEmpty(DeliveryMethodName)) { %><dt><%= Config<UI>.Current.DeliveryMethod %></dt><dd><%= HttpUtility.HtmlEncode(DeliveryMethodName) %></dd><% } %>
        <dt><%= Config<UI>.Current.Quantity %></dt><dd><%= TotalQuantity %></dd>
    </dl>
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
                <%= Html.OrderSummary(CurrentOrder.Items, ShowDiscount, ContainsComplexItems, false) %>
            </tbody>
            <tfoot>
                <tr class="Total"><td colspan="<%= ColumnCount - 1 + (ShowDiscount ? 1 : 0) %>"><%= Config<UI>.Current.Total %></td><td><%= UserMoney(CurrentOrder.Total) %></td></tr>
                <tr class="Vat"><td colspan="<%= ColumnCount - 1 + (ShowDiscount ? 1 : 0) %>">VAT</td><td><%= UserMoney(CurrentOrder.VAT) %></td></tr>
                <tr class="Shipping"><td colspan="<%= ColumnCount - 1 + (ShowDiscount ? 1 : 0) %>"><%= Config<UI>.Current.Shipping %></td><td><%= UserMoney(CurrentOrder.DeliveryAmount) %></td></tr>
                <% if (ShowDiscount) { %><tr class="Discount"><td colspan="<%= ColumnCount %>"><%= Config<UI>.Current.Discount %></td><td>-<%= UserMoney(CurrentOrder.DiscountAmount) %></td></tr><% } %>
                <% if (CurrentOrder.GiftVouchersAmount > 0) { %><tr class="Vouchers"><td colspan="<%= ColumnCount - 1 + (ShowDiscount ? 1 : 0) %>"><%= Config<UI>.Current.GiftVouchersAmount %></td><td>-<%= UserMoney(CurrentOrder.GiftVouchersAmount) %></td></tr><% } %>
                <tr class="GrandTotal"><td colspan="<%= ColumnCount - 1 + (ShowDiscount ? 1 : 0) %>"><%= Config<UI>.Current.GrandTotal %></td><td><strong><%= UserMoney(CurrentOrder.GrandTotal) %></strong></td></tr>
            </tfoot>
        </table>
    </div>
</div>
