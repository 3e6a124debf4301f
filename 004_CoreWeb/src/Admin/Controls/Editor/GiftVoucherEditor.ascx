<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.GiftVoucherEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div id="<%= EditFormID %>" class="editor">
    <script type="text/javascript" src="<%= ResolveUrl("~/Admin/Files/js/UrlBuilder.js") %>"></script>
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(Title) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="Title" />
        <core:TextBox ID="Title" runat="server" ExtendedTemplate-PropertyName="Product.Title" />
    </div>
    <div class="<%= GetRegionCSSClass(Reference) %>">
        <core:FieldView ID="ReferenceFieldView" runat="server" InputToDisplayID="Reference" />
        <core:TextBox ID="Reference" runat="server" ExtendedTemplate-PropertyName="Product.Reference" />
    </div>
    <div class="<%= GetRegionCSSClass(Price) %>">
        <core:FieldView ID="PriceFieldView" runat="server" InputToDisplayID="Price" />
        <core:TextBox ID="Price" runat="server" ExtendedTemplate-PropertyName="Product.Price" />
    </div>
    <div class="<%= GetRegionCSSClass(IncludeVAT) %>">
        <core:FieldView ID="IncludeVATFieldView" runat="server" InputToDisplayID="IncludeVAT" />
        <core:CheckBox ID="IncludeVAT" runat="server" ExtendedTemplate-PropertyName="Product.IncludeVAT" />
    </div>
    <div class="<%= GetRegionCSSClass(Summary) %>">
        <core:FieldView ID="SummaryFieldView" runat="server" InputToDisplayID="Summary" />
        <core:TextBox ID="Summary" runat="server" ExtendedTemplate-PropertyName="Product.Summary" TextMode="MultiLine" Rows="3" />
    </div>
    <div class="<%= GetRegionCSSClass(Description) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="Description" />
        <core:TextArea ID="Description" runat="server" ExtendedTemplate-PropertyName="Product.Description" />
    </div>
    <div class="<%= GetRegionCSSClass(EnabledField) %>">
        <core:FieldView ID="EnabledFieldView" runat="server" InputToDisplayID="EnabledField" />
        <core:CheckBox ID="EnabledField" runat="server" ExtendedTemplate-PropertyName="Enabled" />
    </div>
    <div class="<%= GetRegionCSSClass(SpecialOffer) %>">
        <core:FieldView ID="SpecialOfferFieldView" runat="server" InputToDisplayID="SpecialOffer" />
        <core:CheckBox ID="SpecialOffer" runat="server" ExtendedTemplate-PropertyName="Product.SpecialOffer" />
    </div>
    <% if (IsFeaturedEnabled) { %>
    <div class="<%= GetRegionCSSClass(Featured) %>">
        <core:FieldView ID="FeaturedFieldView" runat="server" InputToDisplayID="Featured" />
        <core:CheckBox ID="Featured" runat="server" ExtendedTemplate-PropertyName="Product.Featured" />
    </div>
    <% } %>
    <nc:CollapsableBox ID="MetaDataCollapsableBox" runat="server">
        <Body>
            <div class="<%= GetRegionCSSClass(UrlField) %>">
                <core:FieldView ID="UrlFieldView" runat="server" InputToDisplayID="UrlField" />
                <core:TextBox ID="UrlField" runat="server" ExtendedTemplate-PropertyName="Product.Url" />
            </div>
            <div class="<%= GetRegionCSSClass(MetaTitle) %>">
                <core:FieldView ID="MetaTitleFieldView" runat="server" InputToDisplayID="MetaTitle" />
                <core:TextBox ID="MetaTitle" runat="server" ExtendedTemplate-PropertyName="Product.MetaTitle" />
            </div>
            <div class="<%= GetRegionCSSClass(MetaKeywords) %>">
                <core:FieldView ID="MetaKeywordsFieldView" runat="server" InputToDisplayID="MetaKeywords" />
                <core:TextBox ID="MetaKeywords" runat="server" ExtendedTemplate-PropertyName="Product.MetaKeywords" />
            </div>
            <div class="<%= GetRegionCSSClass(MetaDescription) %>">
                <core:FieldView ID="MetaDescriptionFieldView" runat="server" InputToDisplayID="MetaDescription" />
                <core:TextBox ID="MetaDescription" runat="server" ExtendedTemplate-PropertyName="Product.MetaDescription" TextMode="MultiLine" Rows="3" />
            </div>
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
