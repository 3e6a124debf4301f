<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Products.ProductAttibutesEditor" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="SimpleLookup" Src="~/Admin/Controls/SimpleLookup.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductAttributeListing" Src="~/Admin/Controls/Listing/ProductAttributeListing.ascx" %>
<div class="binding-editor">
    <admin:ProductAttributeListing ID="ProductAttributes" runat="server" />
    <admin:SimpleLookup ID="AttributesLookup" runat="server" InnerControlVirtualPath="~/Admin/Controls/Listing/ProductAttributesLookupListing.ascx" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
