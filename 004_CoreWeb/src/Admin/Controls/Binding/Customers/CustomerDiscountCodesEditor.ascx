<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Customers.CustomerDiscountCodesEditor" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="DiscountCodeListing" Src="~/Admin/Controls/Listing/DiscountCodeListing.ascx" %>
<div class="binding-editor">
    <admin:DiscountCodeListing ID="RelatableItems" runat="server" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
