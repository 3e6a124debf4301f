<%@ Control Language="C#" Inherits="Core.Web.Controls.Customers.OrderList" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Import Namespace="Core.DBO.Entity.Orders" %>
<div id="<%= ClientID %>" class="OrderList">
    <asp:Repeater ID="OrdersRepeater" runat="server">
        <HeaderTemplate>
            <div class="TableData"><table>
                <thead>
                    <tr>
                        <th><%= Config<UI>.Current.OrderDateColumnName %></th>
                        <th><%= Config<UI>.Current.OrderNumberColumnName %></th>
                        <th><%= Config<UI>.Current.OrderValueColumnName %></th>
                        <th><%= Config<UI>.Current.PaymentMethodColumnName %></th>
                        <th><%= Config<UI>.Current.OrderStatusColumnName %></th>
                        <th>&nbsp;</th>
                    </tr>
                </thead>
                <tbody>
        </HeaderTemplate>
        <ItemTemplate>
                    <tr>
                        <td><%# FormatProvider.FormatDate(((PaymentOrder)Container.DataItem).PostedDate) %></td>
                        <td><%# ((PaymentOrder)Container.DataItem).PaymentOrderID %></td>
                        <td><%# UserMoney(((PaymentOrder)Container.DataItem).GrandTotal) %></td>
                        <td><%# GetPaymentMethod((PaymentOrder)Container.DataItem) %></td>
                        <td><%# GetStatus((PaymentOrder)Container.DataItem) %></td>
                        <td><a href="<%# UrlBuilder.GetOrderDetailsUrl(((PaymentOrder)Container.DataItem).PaymentOrderID) %>"><%= Config<UI>.Current.ViewOrderText %></a></td>
                    </tr>
        </ItemTemplate>
        <FooterTemplate>
                </tbody>
            </table></div>
        </FooterTemplate>
    </asp:Repeater>
    <% if (Orders == null || Orders.Count == 0) { %><p class="NoOrders">You have not placed any orders yet.</p><% } %>
</div>
