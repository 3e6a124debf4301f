<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.DiscountCodeViewer" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="DiscountCodeCategoriesViewer" Src="~/Admin/Controls/Binding/Discounts/DiscountCodeCategoriesViewer.ascx" %>
<%@ Register TagPrefix="admin" TagName="DiscountCodeProductsViewer" Src="~/Admin/Controls/Binding/Discounts/DiscountCodeProductsViewer.ascx" %>
<%@ Register TagPrefix="admin" TagName="DiscountCodeCustomersViewer" Src="~/Admin/Controls/Binding/Discounts/DiscountCodeCustomersViewer.ascx" %>
<div class="viewer">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(CodeLabel) %>">
        <core:FieldView ID="CodeFieldView" runat="server" InputToDisplayID="CodeLabel" />
        <core:Label ID="CodeLabel" runat="server" Template-PropertyName="Code" />
    </div>
    <div class="<%= GetRegionCSSClass(DiscountTypeLabel) %>">
        <core:FieldView ID="DiscountTypeFieldView" runat="server" InputToDisplayID="DiscountTypeLabel" />
        <core:Label ID="DiscountTypeLabel" runat="server" Template-PropertyName="DiscountType.Name" />
    </div>
    <div class="<%= GetRegionCSSClass(AmountLabel) %>">
        <core:FieldView ID="AmountFieldView" runat="server" InputToDisplayID="AmountLabel" />
        <core:Label ID="AmountLabel" runat="server" Template-PropertyName="Amount" />
    </div>
    <div class="<%= GetRegionCSSClass(SingleLabel) %>">
        <core:BooleanLabel ID="SingleLabel" runat="server" Template-PropertyName="Single" />
    </div>
    <div class="<%= GetRegionCSSClass(ExpiryDateLabel) %>">
        <core:FieldView ID="ExpiryDateFieldView" runat="server" InputToDisplayID="ExpiryDateLabel" />
        <core:Label ID="ExpiryDateLabel" runat="server" Template-PropertyName="ExpiryDate" />
    </div>
    <div class="binding-viewer">
        <core:StaticLabel ID="DiscountCodeCategoriesLabel" runat="server" />
        <admin:DiscountCodeCategoriesViewer ID="DiscountCodeCategories" runat="server" />
    </div>
    <div class="binding-viewer">
        <core:StaticLabel ID="DiscountCodeProductsLabel" runat="server" />
        <admin:DiscountCodeProductsViewer ID="DiscountCodeProducts" runat="server" />
    </div>
    <div class="binding-viewer">
        <core:StaticLabel ID="DiscountCodeCustomersLabel" runat="server" />
        <admin:DiscountCodeCustomersViewer ID="DiscountCodeCustomers" runat="server" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
