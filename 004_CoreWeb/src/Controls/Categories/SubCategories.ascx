<%@ Control Language="C#" Inherits="Core.Web.Controls.Categories.SubCategories" %>
<%@ Import Namespace="Core.DBO.Entity.Categories" %>
<%@ Import Namespace="Core.Web.Objects.Utility" %>
<div class="SubCategories">
    <asp:Repeater ID="Items" runat="server">
        <HeaderTemplate><ul></HeaderTemplate>
        <ItemTemplate>
            <li><a href="<%# UrlBuilder.GetCategoryUrl((Category)Container.DataItem) %>"><%# HttpUtility.HtmlEncode(((Category)Container.DataItem).Name) %></a>
                <span class="Count">(<%# GetProductCount(((Category)Container.DataItem).CategoryID) %>)</span></li>
        </ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
</div>
