<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.AutoCompletionKeywordViewer" %>
<%@ Register TagPrefix="admin" TagName="AutoCompletedCategoriesViewer" Src="~/Admin/Controls/Binding/AutoCompletionKeywords/AutoCompletedCategoriesViewer.ascx" %>
<%@ Register TagPrefix="admin" TagName="AutoCompletedContentPagesViewer" Src="~/Admin/Controls/Binding/AutoCompletionKeywords/AutoCompletedContentPagesViewer.ascx" %>
<%@ Register TagPrefix="admin" TagName="AutoCompletedProductsViewer" Src="~/Admin/Controls/Binding/AutoCompletionKeywords/AutoCompletedProductsViewer.ascx" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div class="viewer">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(TextLabel) %>">
        <core:FieldView ID="TextFieldView" runat="server" InputToDisplayID="TextLabel" />
        <core:Label ID="TextLabel" runat="server" Template-PropertyName="Text" />
    </div>
    <div class="<%= GetRegionCSSClass(EnabledLabel) %>">
        <core:BooleanLabel ID="EnabledLabel" runat="server" Template-PropertyName="Enabled" />
    </div>
    <div class="region">
        <core:StaticLabel ID="AutoCompletedCategoriesLabel" runat="server" Text="Categories:" />
        <admin:AutoCompletedCategoriesViewer ID="AutoCompletedCategories" runat="server" />
    </div>
    <div class="region">
        <core:StaticLabel ID="AutoCompletedContentPagesLabel" runat="server" Text="Content pages:" />
        <admin:AutoCompletedContentPagesViewer ID="AutoCompletedContentPages" runat="server" />
    </div>
    <div class="region">
        <core:StaticLabel ID="AutoCompletedProductsLabel" runat="server" Text="Products:" />
        <admin:AutoCompletedProductsViewer ID="AutoCompletedProducts" runat="server" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
