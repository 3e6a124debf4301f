<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.ProductEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div id="<%= EditFormID %>" class="editor">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
            <admin:ActionResultView ID="SessionActionResult" runat="server" ClearActionResultAfterRender="true" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(Title) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="Title" />
        <core:TextBox ID="Title" runat="server" ExtendedTemplate-PropertyName="Title" />
    </div>
    <asp:PlaceHolder runat="server" Visible='<%# ProductModelTypeChoiceAvailable %>'>
    <div class="<%= GetRegionCSSClass(ProductTypeField) %>">
        <core:FieldView ID="ProductTypeFieldView" runat="server" InputToDisplayID="ProductTypeField" />
        <core:DropDownList ID="ProductTypeField" runat="server" ExtendedTemplate-PropertyName="ProductType" />
    </div>
    </asp:PlaceHolder>
    <div class="<%= GetRegionCSSClass(Reference) %>">
        <core:FieldView ID="ReferenceFieldView" runat="server" InputToDisplayID="Reference" />
        <core:TextBox ID="Reference" runat="server" ExtendedTemplate-PropertyName="Reference" />
    </div>
    <div class="<%= GetRegionCSSClass(Price) %>">
        <core:FieldView ID="PriceFieldView" runat="server" InputToDisplayID="Price" />
        <core:TextBox ID="Price" runat="server" ExtendedTemplate-PropertyName="Price" />
    </div>
    <div class="<%= GetRegionCSSClass(IncludeVAT) %>">
        <core:FieldView ID="IncludeVATFieldView" runat="server" InputToDisplayID="IncludeVAT" />
        <core:CheckBox ID="IncludeVAT" runat="server" ExtendedTemplate-PropertyName="IncludeVAT" />
    </div>
    <div class="<%= GetRegionCSSClass(Summary) %>">
        <core:FieldView ID="SummaryFieldView" runat="server" InputToDisplayID="Summary" />
        <core:TextBox ID="Summary" runat="server" ExtendedTemplate-PropertyName="Summary" TextMode="MultiLine" Rows="3" />
    </div>
    <div class="<%= GetRegionCSSClass(Description) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="Description" />
        <core:TextArea ID="Description" runat="server" ExtendedTemplate-PropertyName="Description" />
    </div>
    <div class="<%= GetRegionCSSClass(AverageRating) %>">
        <core:FieldView ID="FieldView1" runat="server" InputToDisplayID="AverageRating" />
        <core:TextBox ID="AverageRating" runat="server" ExtendedTemplate-PropertyName="AverageRating" ReadOnly="true" />
    </div>
    <div id="QuantityRegion" runat="server">
    <nc:CollapsableBox ID="QuantityCollapsableBox" runat="server">
        <Header>Stock</Header>
        <Body>
        <div class="<%= GetRegionCSSClass(Quantity) %>">
            <core:FieldView ID="QuantityFieldView" runat="server" InputToDisplayID="Quantity" />
            <core:TextBox ID="Quantity" runat="server" ExtendedTemplate-PropertyName="Quantity" />
        </div>
        <div class="<%= GetRegionCSSClass(ConstantStockLevel) %>">
            <core:FieldView ID="ConstantStockLevelFieldView" runat="server" InputToDisplayID="ConstantStockLevel" />
            <core:CheckBox ID="ConstantStockLevel" runat="server" ExtendedTemplate-PropertyName="ConstantStockLevel" />
        </div>
        <asp:PlaceHolder runat="server" Visible='<%# IsOutOfStockEnabled %>'>
        <div class="<%= GetRegionCSSClass(OutOfStock) %>">
            <core:FieldView ID="OutOfStockFieldView" runat="server" InputToDisplayID="OutOfStock" />
            <core:CheckBox ID="OutOfStock" runat="server" ExtendedTemplate-PropertyName="OutOfStock" />
        </div>
        <div class="<%= GetRegionCSSClass(StockPeriod) %>">
            <core:FieldView ID="StockPeriodFieldView" runat="server" InputToDisplayID="StockPeriod" />
            <core:DropDownList ID="StockPeriod" runat="server" ExtendedTemplate-PropertyName="StockPeriod" />
        </div>
        </asp:PlaceHolder>
        </Body>
    </nc:CollapsableBox>
    </div>
    <nc:CollapsableBox ID="CollapsableBox1" runat="server">
        <Header>Other details</Header>
        <Body>
        <div class="<%= GetRegionCSSClass(Manufacturer) %>">
            <core:FieldView ID="ManufacturerFieldView" runat="server" InputToDisplayID="Manufacturer" />
            <core:DropDownList ID="Manufacturer" runat="server" ExtendedTemplate-PropertyName="Manufacturer" />
        </div>
        <div class="<%= GetRegionCSSClass(Supplier) %>">
            <core:FieldView ID="SupplierFieldView" runat="server" InputToDisplayID="Supplier" />
            <core:DropDownList ID="Supplier" runat="server" ExtendedTemplate-PropertyName="Supplier" />
        </div>
        <div class="<%= GetRegionCSSClass(SpecialOffer) %>">
            <core:FieldView ID="SpecialOfferFieldView" runat="server" InputToDisplayID="SpecialOffer" />
            <core:CheckBox ID="SpecialOffer" runat="server" ExtendedTemplate-PropertyName="SpecialOffer" />
        </div>
        <asp:PlaceHolder runat="server" Visible='<%# IsFeaturedEnabled %>'>
        <div class="<%= GetRegionCSSClass(Featured) %>">
            <core:FieldView ID="FeaturedFieldView" runat="server" InputToDisplayID="Featured" />
            <core:CheckBox ID="Featured" runat="server" ExtendedTemplate-PropertyName="Featured" />
        </div>
        </asp:PlaceHolder>
        <div class="<%= GetRegionCSSClass(SubscriptionOnly) %>">
            <core:FieldView ID="SubscriptionOnlyFieldView" runat="server" InputToDisplayID="SubscriptionOnly" />
            <core:CheckBox ID="SubscriptionOnly" runat="server" ExtendedTemplate-PropertyName="SubscriptionOnly" />
        </div>
        </Body>
    </nc:CollapsableBox>
    <nc:CollapsableBox ID="MetaDataCollapsableBox" runat="server">
        <Header>Meta data</Header>
        <Body>
        <div class="<%= GetRegionCSSClass(UrlField) %>">
            <core:FieldView ID="UrlFieldView" runat="server" InputToDisplayID="UrlField" />
            <core:TextBox ID="UrlField" runat="server" ExtendedTemplate-PropertyName="Url" />
        </div>
        <div class="<%= GetRegionCSSClass(MetaTitle) %>">
            <core:FieldView ID="MetaTitleFieldView" runat="server" InputToDisplayID="MetaTitle" />
            <core:TextBox ID="MetaTitle" runat="server" ExtendedTemplate-PropertyName="MetaTitle" />
        </div>
        <div class="<%= GetRegionCSSClass(MetaKeywords) %>">
            <core:FieldView ID="MetaKeywordsFieldView" runat="server" InputToDisplayID="MetaKeywords" />
            <core:TextBox ID="MetaKeywords" runat="server" ExtendedTemplate-PropertyName="MetaKeywords" />
        </div>
        <div class="<%= GetRegionCSSClass(MetaDescription) %>">
            <core:FieldView ID="MetaDescriptionFieldView" runat="server" InputToDisplayID="MetaDescription" />
            <core:TextBox ID="MetaDescription" runat="server" ExtendedTemplate-PropertyName="MetaDescription" TextMode="MultiLine" Rows="3" />
        </div>
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
