<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.GiftVoucherViewer" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="ProductCategoriesViewer" Src="~/Admin/Controls/Binding/Products/ProductCategoriesViewer.ascx" %>
<div class="viewer">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(TitleLabel) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleLabel" />
        <core:Label ID="TitleLabel" runat="server" Template-PropertyName="Product.Title" />
    </div>
    <div class="<%= GetRegionCSSClass(ReferenceLabel) %>">
        <core:FieldView ID="ReferenceFieldView" runat="server" InputToDisplayID="ReferenceLabel" />
        <core:Label ID="ReferenceLabel" runat="server" Template-PropertyName="Product.Reference" />
    </div>
    <div class="<%= GetRegionCSSClass(PriceLabel) %>">
        <core:FieldView ID="PriceFieldView" runat="server" InputToDisplayID="PriceLabel" />
        <core:Label ID="PriceLabel" runat="server" Template-PropertyName="Product.Price" FormatAsMoney="true" />
    </div>
    <div class="<%= GetRegionCSSClass(IncludeVATLabel) %>">
        <core:BooleanLabel ID="IncludeVATLabel" runat="server" Template-PropertyName="Product.IncludeVAT" />
    </div>
    <div class="<%= GetRegionCSSClass(SummaryLabel) %>">
        <core:FieldView ID="SummaryFieldView" runat="server" InputToDisplayID="SummaryLabel" />
        <core:Label ID="SummaryLabel" runat="server" Template-PropertyName="Product.Summary" />
    </div>
    <div class="<%= GetRegionCSSClass(DescriptionLabel) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="DescriptionLabel" />
        <core:WysiwygLabel ID="DescriptionLabel" runat="server" Template-PropertyName="Product.Description" />
    </div>
    <div class="<%= GetRegionCSSClass(AverageRatingLabel) %>">
        <core:FieldView ID="AverageRatingFieldView" runat="server" InputToDisplayID="AverageRatingLabel" />
        <core:Label ID="AverageRatingLabel" runat="server" Template-PropertyName="Product.AverageRating" />
    </div>
    <div class="<%= GetRegionCSSClass(BoughtCountLabel) %>">
        <core:FieldView ID="BoughtCountFieldView" runat="server" InputToDisplayID="BoughtCountLabel" />
        <core:Label ID="BoughtCountLabel" runat="server" Template-PropertyName="Product.BoughtCount" />
    </div>
    <div class="<%= GetRegionCSSClass(EnabledField) %>">
        <core:BooleanLabel ID="EnabledField" runat="server" Template-PropertyName="Enabled" />
    </div>
    <div class="<%= GetRegionCSSClass(BooleanLabel1) %>">
        <core:BooleanLabel ID="BooleanLabel1" runat="server" Template-PropertyName="Product.SpecialOffer" />
    </div>
    <% if (IsFeaturedEnabled) { %>
    <div class="<%= GetRegionCSSClass(FeaturedLabel) %>">
        <core:BooleanLabel ID="FeaturedLabel" runat="server" Template-PropertyName="Product.Featured" />
    </div>
    <% } %>
    <div class="binding-viewer">
        <core:StaticLabel ID="ProductCategoriesLabel" runat="server" />
        <admin:ProductCategoriesViewer ID="ProductCategories" runat="server" />
    </div>
    <nc:CollapsableBox ID="MetaDataCollapsableBox" runat="server">
        <Body>
            <div class="<%= GetRegionCSSClass(MetaTitleLabel) %>">
                <core:FieldView ID="MetaTitleFieldView" runat="server" InputToDisplayID="MetaTitleLabel" />
                <core:Label ID="MetaTitleLabel" runat="server" Template-PropertyName="Product.MetaTitle" />
            </div>
            <div class="<%= GetRegionCSSClass(MetaKeywordsLabel) %>">
                <core:FieldView ID="MetaKeywordsFieldView" runat="server" InputToDisplayID="MetaKeywordsLabel" />
                <core:Label ID="MetaKeywordsLabel" runat="server" Template-PropertyName="Product.MetaKeywords" />
            </div>
            <div class="<%= GetRegionCSSClass(MetaDescriptionLabel) %>">
                <core:FieldView ID="MetaDescriptionFieldView" runat="server" InputToDisplayID="MetaDescriptionLabel" />
                <core:Label ID="MetaDescriptionLabel" runat="server" Template-PropertyName="Product.MetaDescription" />
            </div>
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
