<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Discounts.DiscountCodeCustomersEditor" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="CustomerLookupListing" Src="~/Admin/Controls/Listing/CustomerLookupListing.ascx" %>
<div class="binding-editor">
    <admin:CustomerLookupListing ID="RelatableItems" runat="server" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
