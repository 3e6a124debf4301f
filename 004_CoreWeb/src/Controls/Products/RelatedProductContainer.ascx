<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.RelatedProductContainer" %>
<div class="RelatedProducts">
    <h2><img src="<%= norteNia.BLL.Utilities.UrlProvider.BaseUrl + TitleImagePath %>" alt="<%= HttpUtility.HtmlAttributeEncode(TitleImageAlt) %>" title="<%= HttpUtility.HtmlAttributeEncode(TitleImageAlt) %>" /></h2>
    <asp:PlaceHolder ID="Items" runat="server" />
</div>
