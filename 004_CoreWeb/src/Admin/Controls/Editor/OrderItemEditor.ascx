<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.OrderItemEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="Lookup" Src="~/Admin/Controls/Lookup.ascx" %>
<div id="<%= EditFormID %>" class="editor">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(AvailableProducts) %>">
        <core:FieldView ID="AvailableProductsFieldView" runat="server" />
        <admin:Lookup ID="ProductLookup" runat="server" InnerControlVirtualPath="~/Admin/Controls/Listing/ProductOrderItemsLookupListing.ascx">
            <InputContainer>
                <core:AutoCompleteTextBox ID="AvailableProducts" runat="server" ServiceKey="Products" StringPropertyName="Title" ExtendedTemplate-PropertyName="Product" ExtendedTemplate-DisplayName="Product" ExtendedTemplate-IsForSave="false" />
            </InputContainer>
        </admin:Lookup>
    </div>
    <div class="<%= GetRegionCSSClass(TitleField) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleField" />
        <core:TextBox ID="TitleField" runat="server" ExtendedTemplate-PropertyName="Title" Enabled="false" ExtendedTemplate-IsForSave="false" />
    </div>
    <div class="<%= GetRegionCSSClass(ReferenceField) %>">
        <core:FieldView ID="ReferenceFieldView" runat="server" InputToDisplayID="ReferenceField" />
        <core:TextBox ID="ReferenceField" runat="server" ExtendedTemplate-PropertyName="Reference" Enabled="false" ExtendedTemplate-IsForSave="false" />
    </div>
    <div class="<%= GetRegionCSSClass(PriceField) %>">
        <core:FieldView ID="PriceFieldView" runat="server" InputToDisplayID="PriceField" />
        <core:TextBox ID="PriceField" runat="server" ExtendedTemplate-PropertyName="Price" Enabled="false" ExtendedTemplate-IsForSave="false" />
    </div>
    <div class="<%= GetRegionCSSClass(QuantityField) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="QuantityField" />
        <core:TextBox ID="QuantityField" runat="server" ExtendedTemplate-PropertyName="Quantity" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
