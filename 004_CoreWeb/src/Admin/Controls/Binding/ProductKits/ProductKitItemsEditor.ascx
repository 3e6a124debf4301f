<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.ProductKits.ProductKitItemsEditor" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="SimpleLookup" Src="~/Admin/Controls/SimpleLookup.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductKitItemListing" Src="~/Admin/Controls/Listing/ProductKitItemListing.ascx" %>
<div class="binding-editor">
    <admin:ProductKitItemListing ID="Items" runat="server" />
    <admin:SimpleLookup ID="ProductsLookup" runat="server" InnerControlVirtualPath="~/Admin/Controls/Listing/ProductKitItemLookupListing.ascx" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
