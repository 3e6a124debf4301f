<%@ Control Language="C#" Inherits="Core.Web.Controls.Layout.CategoryMenu" %>
<%@ Import Namespace="Core.DBO.Entity.Categories" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<%@ Import Namespace="norteNia.Core.Utilities" %>
<div class="CategoryMenu">
    <h3>Categories</h3>
    <asp:Repeater ID="Items" runat="server">
        <HeaderTemplate><ul></HeaderTemplate>
        <ItemTemplate><li class="<%# GetCssClass((Category)Container.DataItem, Container.ItemIndex) %>"><a href="<%# UrlBuilder.GetCategoryUrl((Category)Container.DataItem) %>"><%# TextUtility.FormatText(((Category)Container.DataItem).Title) %></a></li></ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
</div>
