<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.CategoryViewer" %>
<%@ Register TagPrefix="admin" TagName="ProductImages" Src="~/Admin/Controls/ProductImages.ascx" %>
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
    <div class="<%= GetRegionCSSClass(NameLabel) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="NameLabel" />
        <core:Label ID="NameLabel" runat="server" Template-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(ParentCategoryLabel) %>">
        <core:FieldView ID="ParentCategoryFieldView" runat="server" InputToDisplayID="ParentCategoryLabel" />
        <core:Label ID="ParentCategoryLabel" runat="server" Template-PropertyName="ParentCategory.Name" />
    </div>
    <div class="<%= GetRegionCSSClass(MetaTitleLabel) %>">
        <core:FieldView ID="MetaTitleFieldView" runat="server" InputToDisplayID="MetaTitleLabel" />
        <core:Label ID="MetaTitleLabel" runat="server" Template-PropertyName="MetaTitle" />
    </div>
    <div class="<%= GetRegionCSSClass(MetaKeywordsLabel) %>">
        <core:FieldView ID="MetaKeywordsFieldView" runat="server" InputToDisplayID="MetaKeywordsLabel" />
        <core:Label ID="MetaKeywordsLabel" runat="server" Template-PropertyName="MetaKeywords" />
    </div>
    <div class="<%= GetRegionCSSClass(MetaDescriptionLabel) %>">
        <core:FieldView ID="MetaDescriptionFieldView" runat="server" InputToDisplayID="MetaDescriptionLabel" />
        <core:Label ID="MetaDescriptionLabel" runat="server" Template-PropertyName="MetaDescription" />
    </div>
    <div class="region">
        <span class="caption">Created:</span>
        <core:StaticLabel ID="CreationDateLabel" runat="server" />
    </div>
    <div class="region">
        <span class="caption">Last modified:</span>
        <core:StaticLabel ID="LastModifyDateLabel" runat="server" />
    </div>
    <div class="<%= GetRegionCSSClass(SubscriptionOnlyLabel) %>">
        <core:BooleanLabel ID="SubscriptionOnlyLabel" runat="server" Template-PropertyName="SubscriptionOnly" />
    </div>
    <div class="<%= GetRegionCSSClass(EnabledLabel) %>">
        <core:BooleanLabel ID="EnabledLabel" runat="server" Template-PropertyName="Enabled" />
    </div>
    <nc:CollapsableBox ID="ImageBox" runat="server">
        <Header>Image</Header>
        <Body>
        <asp:Label ID="ImageFieldView" runat="server" />
        <admin:ProductImages ID="CategoryImages" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
