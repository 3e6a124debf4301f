<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.CategoryProducts" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="products" TagName="DefaultProductsListing" Src="~/Controls/Products/DefaultProductsListing.ascx" %>
<div class="CategoryProducts">
    <products:DefaultProductsListing ID="ProductsControl" runat="server" />
    <% if (!ProductsControl.HasProducts && !HasSubCategories) { %><p class="NoProducts"><%= Config<UI>.Current.NoProductsInCategoryMessage %></p><% } %>
</div>
