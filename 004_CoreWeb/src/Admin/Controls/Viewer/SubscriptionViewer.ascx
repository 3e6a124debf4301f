<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.SubscriptionViewer" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="SubscriptionCategoriesViewer" Src="~/Admin/Controls/Binding/Subscriptions/SubscriptionCategoriesViewer.ascx" %>
<%@ Register TagPrefix="admin" TagName="SubscriptionContentPagesViewer" Src="~/Admin/Controls/Binding/Subscriptions/SubscriptionContentPagesViewer.ascx" %>
<%@ Register TagPrefix="admin" TagName="SubscriptionProductsViewer" Src="~/Admin/Controls/Binding/Subscriptions/SubscriptionProductsViewer.ascx" %>
<div class="viewer">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(TitleLabel) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleLabel" />
        <core:Label ID="TitleLabel" runat="server" Template-PropertyName="Title" />
    </div>
    <div class="<%= GetRegionCSSClass(DescriptionLabel) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="DescriptionLabel" />
        <core:Label ID="DescriptionLabel" runat="server" Template-PropertyName="Description" />
    </div>
    <div class="binding-viewer">
        <core:StaticLabel ID="SubscriptionCategoriesLabel" runat="server" Text="Categories:" />
        <admin:SubscriptionCategoriesViewer ID="SubscriptionCategories" runat="server" />
    </div>
    <div class="binding-viewer">
        <core:StaticLabel ID="SubscriptionContentPagesLabel" runat="server" Text="Content pages:" />
        <admin:SubscriptionContentPagesViewer ID="SubscriptionContentPages" runat="server" />
    </div>
    <div class="binding-viewer">
        <core:StaticLabel ID="SubscriptionProductsLabel" runat="server" Text="Products:" />
        <admin:SubscriptionProductsViewer ID="SubscriptionProducts" runat="server" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
