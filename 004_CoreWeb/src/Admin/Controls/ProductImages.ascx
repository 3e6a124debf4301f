<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.ProductImages" %>
<%@ Import Namespace="Core.DBO.Entity.Media" %>
<div class="product-images">
    <asp:Repeater ID="ImagesRepeater" runat="server">
        <ItemTemplate>
            <a href="<%# GetImageUrl(((IImage)Container.DataItem).FileName) %>" title="<%# HttpUtility.HtmlAttributeEncode(((IImage)Container.DataItem).Title) %>"><img src="<%# GetThumbnailImageUrl(((IImage)Container.DataItem).FileName) %>" alt="<%# HttpUtility.HtmlAttributeEncode(((IImage)Container.DataItem).Title) %>" style="max-width: <%= ImageWidth %>px; max-height: <%= ImageHeight %>px;" /></a>
        </ItemTemplate>
    </asp:Repeater>
</div>
