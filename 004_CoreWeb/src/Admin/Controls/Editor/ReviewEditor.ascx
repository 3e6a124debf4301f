<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.ReviewEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="Lookup" Src="~/Admin/Controls/Lookup.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div id="<%= EditFormID %>" class="editor">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(Author) %>">
        <core:FieldView ID="CustomerProfileFieldView" runat="server" InputToDisplayID="Author" />
        <core:TextBox ID="Author" runat="server" ReadOnly="true" ExtendedTemplate-DisplayName="Author" />
    </div>
    <div class="<%= GetRegionCSSClass(CreationDate) %>">
        <core:FieldView ID="CreationDateFieldView" runat="server" InputToDisplayID="CreationDate" />
        <core:TextBox ID="CreationDate" runat="server" ReadOnly="true" ExtendedTemplate-DisplayName="Creation date" />
    </div>
    <div class="<%= GetRegionCSSClass(ProductField) %>">
        <core:FieldView ID="ProductFieldView" runat="server" />
        <admin:Lookup ID="ProductLookup" runat="server" InnerControlVirtualPath="~/Admin/Controls/Listing/ProductLookupListing.ascx">
            <InputContainer>
                <core:AutoCompleteTextBox ID="ProductField" runat="server" ServiceKey="Products" StringPropertyName="Title" ExtendedTemplate-PropertyName="Product" ExtendedTemplate-IsRequired="true" />
            </InputContainer>
        </admin:Lookup>
    </div>
    <div class="<%= GetRegionCSSClass(Text) %>">
        <core:FieldView ID="TextFieldView" runat="server" InputToDisplayID="Text" />
        <core:TextBox ID="Text" runat="server" ExtendedTemplate-PropertyName="Text" TextMode="MultiLine" Rows="8" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
