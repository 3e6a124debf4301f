<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.ProductKitItemsViewer" %>
<%@ Import Namespace="Core.DBO.Entity.ProductKits" %>
<asp:Repeater ID="KitItems" runat="server">
    <HeaderTemplate><table class="grid"><thead><tr><th>Category</th><th>Item</th><th>Quantity</th><th>Price</th></tr></thead><tbody></HeaderTemplate>
    <ItemTemplate><tr><td><%# HttpUtility.HtmlEncode(((ProductKitItem)Container.DataItem).Category == null ? "" : ((ProductKitItem)Container.DataItem).Category.Name) %></td><td><%# HttpUtility.HtmlEncode(((ProductKitItem)Container.DataItem).Title) %></td><td><%# ((ProductKitItem)Container.DataItem).Quantity %></td><td><%# FormatProvider.FormatObject(((ProductKitItem)Container.DataItem).Price) %></td></tr></ItemTemplate>
    <FooterTemplate></tbody></table></FooterTemplate>
</asp:Repeater>
