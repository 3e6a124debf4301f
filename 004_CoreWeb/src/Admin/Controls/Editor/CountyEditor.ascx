<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.CountyEditor" %>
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
    <div class="<%= GetRegionCSSClass(Name) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="Name" />
        <core:TextBox ID="Name" runat="server" ExtendedTemplate-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(CountryField) %>">
        <core:FieldView ID="CountryFieldView" runat="server" />
        <admin:Lookup ID="CountryLookup" runat="server" InnerControlVirtualPath="~/Admin/Controls/Listing/CountryLookupListing.ascx">
            <InputContainer>
                <core:AutoCompleteTextBox ID="CountryField" runat="server" ServiceKey="Countries" StringPropertyName="Name" ExtendedTemplate-PropertyName="Country" ExtendedTemplate-IsRequired="true" />
            </InputContainer>
        </admin:Lookup>
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
