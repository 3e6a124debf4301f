<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Binding.Discounts.DiscountCodeCategoriesEditor" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="CategoryTree" Src="~/Admin/Controls/Trees/CategoryTree.ascx" %>
<div class="binding-editor">
    <admin:CategoryTree ID="RelatableItems" runat="server" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
