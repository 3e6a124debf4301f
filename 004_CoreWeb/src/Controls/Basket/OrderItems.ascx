<%@ Control Language="C#" Inherits="Core.Web.Controls.Basket.OrderItems" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Shopping" %>
<%@ Register TagPrefix="common" TagName="SpanButton" Src="~/Controls/Common/SpanButton.ascx" %>
<%@ Register TagPrefix="common" TagName="PopupActionResult" Src="~/Controls/Common/PopupActionResult.ascx" %>
<%@ Register TagPrefix="basket" TagName="GoogleCheckoutButton" Src="~/Controls/Basket/GoogleCheckoutButton.ascx" %>
<div id="<%= ClientID %>" class="OrderItems">
    <common:PopupActionResult ID="ActionResultView" runat="server" />
    <% if (BasketStorage.Instance.OrderItems.Count > 0) { %>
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
                    <th><%= Config<UI>.Current.Remove %></th>
                </tr>
            </thead>
            <tbody>
                <%= Html.Basket(BasketStorage.Instance.OrderItems, ContainsComplexItems, false, QuantityFieldName, DeleteLink) %>
            </tbody>
            <tfoot>
                <tr class="Total">
                    <td colspan="<%= ColumnsCount - 2 %>"><%= Config<UI>.Current.Total %></td>
                    <td colspan="2"><strong><%= UserMoney(BasketStorage.Instance.Total) %></strong></td>
                </tr>
                <tr class="Vat">
                    <td colspan="<%= ColumnsCount - 2 %>">VAT</td>
                    <td colspan="2"><%= Vat %></td>
                </tr>
                <% if (BasketStorage.Instance.IsDiscount) { %>
                <tr class="Discount">
                    <td colspan="<%= ColumnsCount - 2 %>"><%= Config<UI>.Current.Discount %></td>
                    <td colspan="2">-<%= UserMoney(BasketStorage.Instance.DiscountAmount) %></td>
                </tr>
                <% } %>
            </tfoot>
        </table>
    </div>
    <% } else { %>
    <p class="EmptyBasket"><%= Config<UI>.Current.EmptyBasketMessage %></p>
    <% } %>
    <div class="Buttons">
        <common:SpanButton ID="ContinueShoppingButton" runat="server" OnClick="ContinueShoppingHandler" />
        <common:SpanButton ID="UpdateButton" runat="server" OnClick="UpdateHandler" />
        <common:SpanButton ID="CheckoutButton" runat="server" OnClick="CheckoutHandler" />
        <basket:GoogleCheckoutButton ID="GCheckoutButton" runat="server" OnClick="GoogleCheckoutHandler" />
    </div>
</div>
