<%@ Control Language="C#" Inherits="Core.Web.Controls.Products.ManufacturerProducts" %>
<%@ Import Namespace="norteNia.Core.Config.Constants" %>
<%@ Import Namespace="Core.Web.Constants.UI" %>
<%@ Register TagPrefix="products" TagName="DefaultProductsListing" Src="~/Controls/Products/DefaultProductsListing.ascx" %>
<div class="ManufacturerProducts">
    <products:DefaultProductsListing ID="ProductsControl" runat="server" />
    <% if (!ProductsControl.HasProducts) { %><p class="NoProducts"><%= Config<UI>.Current.NoProductsByManufacturerMessage %></p><% } %>
</div>
