<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Products.RelatedProductsEditor" MainEntityPrimaryKeyPropertyName="FirstProductID" RelatedEntityPrimaryKeyPropertyName="SecondProduct.ProductID" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductLookupListing" Src="~/Admin/Controls/Listing/ProductLookupListing.ascx" %>
<div class="binding-editor">
    <admin:ProductLookupListing ID="RelatableItems" runat="server" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
