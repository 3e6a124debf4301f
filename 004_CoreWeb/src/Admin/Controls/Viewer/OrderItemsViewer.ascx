<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.OrderItemsViewer" %>
<%@ Import Namespace="norteNia.BLL.Payment" %>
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
