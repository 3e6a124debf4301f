<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.ProductViewer" %>
<%@ Register TagPrefix="admin" TagName="ProductCategoriesViewer" Src="~/Admin/Controls/Binding/Products/ProductCategoriesViewer.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductAttributesViewer" Src="~/Admin/Controls/Binding/Products/ProductAttributesViewer.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductImagesList" Src="~/Controls/ProductImagesList.ascx" %>
<%@ Register TagPrefix="admin" TagName="ProductFilesList" Src="~/Admin/Controls/ProductFilesList.ascx" %>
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
    <div class="<%= GetRegionCSSClass(TitleLabel) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleLabel" />
        <core:Label ID="TitleLabel" runat="server" Template-PropertyName="Title" />
    </div>
    <div class="<%= GetRegionCSSClass(ProductModelTypeLabel) %>">
        <core:FieldView ID="ProductModelTypeFieldView" runat="server" InputToDisplayID="ProductModelTypeLabel" />
        <core:Label ID="ProductModelTypeLabel" runat="server" Template-PropertyName="ProductType.Name" />
    </div>
    <div class="<%= GetRegionCSSClass(ReferenceLabel) %>">
        <core:FieldView ID="ReferenceFieldView" runat="server" InputToDisplayID="ReferenceLabel" />
        <core:Label ID="ReferenceLabel" runat="server" Template-PropertyName="Reference" />
    </div>
    <div class="<%= GetRegionCSSClass(PriceLabel) %>">
        <core:FieldView ID="PriceFieldView" runat="server" InputToDisplayID="PriceLabel" />
        <core:Label ID="PriceLabel" runat="server" Template-PropertyName="Price" FormatAsMoney="true" />
    </div>
    <div class="<%= GetRegionCSSClass(IncludeVATLabel) %>">
        <core:BooleanLabel ID="IncludeVATLabel" runat="server" Template-PropertyName="IncludeVAT" />
    </div>
    <div class="<%= GetRegionCSSClass(SummaryLabel) %>">
        <core:FieldView ID="SummaryFieldView" runat="server" InputToDisplayID="SummaryLabel" />
        <core:Label ID="SummaryLabel" runat="server" Template-PropertyName="Summary" />
    </div>
    <div class="<%= GetRegionCSSClass(DescriptionLabel) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="DescriptionLabel" />
        <core:WysiwygLabel ID="DescriptionLabel" runat="server" Template-PropertyName="Description" />
    </div>
    <div class="<%= GetRegionCSSClass(AverageRatingLabel) %>">
        <core:FieldView ID="AverageRatingFieldView" runat="server" InputToDisplayID="AverageRatingLabel" />
        <core:Label ID="AverageRatingLabel" runat="server" Template-PropertyName="AverageRating" />
    </div>
    <div class="region">
        <core:StaticLabel ID="ProductCategoriesLabel" runat="server" />
        <admin:ProductCategoriesViewer ID="ProductCategories" runat="server" />
    </div>
    <div class="region">
        <core:StaticLabel ID="ProductAttributesLabel" runat="server" />
        <admin:ProductAttributesViewer ID="ProductAttributes" runat="server" />
    </div>
    <div id="QuantityRegion" runat="server">
    <nc:CollapsableBox ID="QuantityCollapsableBox" runat="server">
        <Header>Stock</Header>
        <Body>
        <div class="<%= GetRegionCSSClass(QuantityLabel) %>">
            <core:FieldView ID="QuantityFieldView" runat="server" InputToDisplayID="QuantityLabel" />
            <core:Label ID="QuantityLabel" runat="server" Template-PropertyName="Quantity" />
        </div>
        <div class="<%= GetRegionCSSClass(ConstantStockLevelLabel) %>">
            <core:BooleanLabel ID="ConstantStockLevelLabel" runat="server" Template-PropertyName="ConstantStockLevel" />
        </div>
        <div class="<%= GetRegionCSSClass(OutOfStockLabel) %>">
            <core:BooleanLabel ID="OutOfStockLabel" runat="server" Template-PropertyName="OutOfStock" />
        </div>
        <div class="<%= GetRegionCSSClass(StockPeriodLabel) %>">
            <core:FieldView ID="StockPeriodFieldView" runat="server" InputToDisplayID="StockPeriodLabel" />
            <core:Label ID="StockPeriodLabel" runat="server" Template-PropertyName="StockPeriod.Name" />
        </div>
        </Body>
    </nc:CollapsableBox>
    </div>
    <nc:CollapsableBox ID="CollapsableBox1" runat="server">
        <Header>Other details</Header>
        <Body>
        <div class="<%= GetRegionCSSClass(ManufacturerLabel) %>">
            <core:FieldView ID="ManufacturerFieldView" runat="server" InputToDisplayID="ManufacturerLabel" />
            <core:Label ID="ManufacturerLabel" runat="server" Template-PropertyName="Manufacturer.Title" />
        </div>
        <div class="<%= GetRegionCSSClass(SupplierLabel) %>">
            <core:FieldView ID="SupplierFieldView" runat="server" InputToDisplayID="SupplierLabel" />
            <core:Label ID="SupplierLabel" runat="server" Template-PropertyName="Supplier.Title" />
        </div>
        <div class="<%= GetRegionCSSClass(FeaturedLabel) %>">
            <core:BooleanLabel ID="FeaturedLabel" runat="server" Template-PropertyName="Featured" />
        </div>
        <div class="<%= GetRegionCSSClass(SubscriptionOnlyLabel) %>">
            <core:BooleanLabel ID="SubscriptionOnlyLabel" runat="server" Template-PropertyName="SubscriptionOnly" />
        </div>
        </Body>
    </nc:CollapsableBox>
    <nc:CollapsableBox ID="MetaDataCollapsableBox" runat="server">
        <Header>Meta data</Header>
        <Body>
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
        <div class="<%= GetRegionCSSClass(BoughtCountLabel) %>">
            <core:FieldView ID="BoughtCountFieldView" runat="server" InputToDisplayID="BoughtCountLabel" />
            <core:Label ID="BoughtCountLabel" runat="server" Template-PropertyName="BoughtCount" />
        </div>
        </Body>
    </nc:CollapsableBox>
    <nc:CollapsableBox ID="ImagesCollapsableBox" runat="server">
        <Header>Images</Header>
        <Body>
        <admin:ProductImagesList ID="ProductImagesListControl" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <nc:CollapsableBox ID="FilesCollapsableBox" runat="server">
        <Header>Files</Header>
        <Body>
        <admin:ProductFilesList ID="ProductFilesListControl" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
