<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.RelatedProductItem" %>
<li class="RowItem">
    <a class="Image" href="<%= DetailsUrl %>"><img src="<%= ImageUrl %>" alt="<%= HttpUtility.HtmlAttributeEncode(Title) %>" /></a>
    <a class="Title" href="<%= DetailsUrl %>"><%= Title %></a>
</li>
