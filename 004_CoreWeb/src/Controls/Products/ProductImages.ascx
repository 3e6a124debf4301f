<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.ProductImages" %>
<%@ Import Namespace="Core.DBO.Entity.Products" %>
<%@ Import Namespace="Core.Web.Objects.Upload" %>
<div class="ProductImages">
    <% if (!ExistImages) { %><img class="NoImage" src="<%= ProductImageDescriptor.Instance.GetDetailsImageUrl(null) %>" alt="" /><% } %>
    <asp:Repeater ID="Images" runat="server">
        <HeaderTemplate><ul></HeaderTemplate>
        <ItemTemplate>
            <li<%# ((ProductImage)Container.DataItem).IsMain == true ? " class=\"Main\"" : string.Empty %>><a href="<%# GetImageUrl(((ProductImage)Container.DataItem).FileName) %>" target="_blank" title="<%# HttpUtility.HtmlAttributeEncode(((ProductImage)Container.DataItem).Title) %>"><img src="<%# GetThumbnailImageUrl(((ProductImage)Container.DataItem).FileName) %>" alt="<%# HttpUtility.HtmlAttributeEncode(((ProductImage)Container.DataItem).Title) %>" style="max-width: <%# ThumbnailWidth %>px; max-height: <%# ThumbnailHeight %>px;" /></a></li>
        </ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
</div>
