<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.OrderItemsViewer" %>
<%@ Import Namespace="norteNia.BLL.Payment" %>
<%@ Import Namespace="Core.DBO.Entity.Orders" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<asp:Repeater ID="OrderItems" runat="server">
    <HeaderTemplate>
        <table class="order-items">
            <tr><th>Title</th><th>Reference</th><th>Price</th><th>Quantity</th><th>Subtotal</th></tr>
    </HeaderTemplate>
    <ItemTemplate>
            <tr>
                <td><%# HttpUtility.HtmlEncode(((IOrderItem)Container.DataItem).Title) %></td>
                <td><%# HttpUtility.HtmlEncode(((IOrderItem)Container.DataItem).Reference) %></td>
                <td><%# Currency.SystemMoney(((IOrderItem)Container.DataItem).Price) %></td>
                <td><%# ((IOrderItem)Container.DataItem).Quantity %></td>
                <td><%# Currency.SystemMoney(((IOrderItem)Container.DataItem).SubTotal) %></td>
            </tr>
    </ItemTemplate>
    <FooterTemplate>
        </table>
    </FooterTemplate>
</asp:Repeater>
<% if (CurrentOrder != null) { %>
<a href="<%= Core.Web.Global.AdminUrlFactory.CreateBuilder().GetClientListingUrl<PaymentOrderItem, PaymentOrder>(CurrentOrder.PaymentOrderID) %>" title="<%= ActionsUI.Current.ViewOrderItemsActionDescription %>"><%= ActionsUI.Current.ViewOrderItemsActionTitle %></a>
<% } %>
