<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.BestSellerSection" %>
<%@ Import Namespace="Core.DBO.Entity.Products" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Import Namespace="norteNia.Core.Utilities" %>
<div class="BestSellers">
    <h3><img src="<%= norteNia.BLL.Web.BaseApplication.ApplicationPath + UI.Current.BestSellerImage %>" alt="Best sellers" /></h3>
    <asp:Repeater ID="Items" runat="server">
        <HeaderTemplate><ul></HeaderTemplate>
        <ItemTemplate><li class="<%# GetClass(Container.ItemIndex) %>"><a href="<%# GetUrl((Product)Container.DataItem) %>"><%# TextUtility.FormatText(((Product)Container.DataItem).Title) %></a></li></ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
</div>
