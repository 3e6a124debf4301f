<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.CurrencyEditor" %>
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
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(CodeTextBox) %>">
        <core:FieldView ID="CodeFieldView" runat="server" InputToDisplayID="CodeTextBox" />
        <core:TextBox ID="CodeTextBox" runat="server" ExtendedTemplate-PropertyName="CurrencyCode" />
    </div>
    <div class="<%= GetRegionCSSClass(NameTextBox) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="NameTextBox" />
        <core:TextBox ID="NameTextBox" runat="server" ExtendedTemplate-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(DescriptionTextBox) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="DescriptionTextBox" />
        <core:TextBox ID="DescriptionTextBox" runat="server" ExtendedTemplate-PropertyName="Description" />
    </div>
    <div class="<%= GetRegionCSSClass(CurrensySymbolTextBox) %>">
        <core:FieldView ID="CurrensySymbolFieldView" runat="server" InputToDisplayID="CurrensySymbolTextBox" />
        <core:TextBox ID="CurrensySymbolTextBox" runat="server" ExtendedTemplate-PropertyName="CurrencySymbol" />
    </div>
    <div class="<%= GetRegionCSSClass(SymbolIsBeforeValueCheckBox) %>">
        <core:FieldView ID="SymbolIsBeforeValueFieldView" runat="server" InputToDisplayID="SymbolIsBeforeValueCheckBox" />
        <core:CheckBox ID="SymbolIsBeforeValueCheckBox" runat="server" ExtendedTemplate-PropertyName="SymbolIsBeforeValue" />
    </div>
    <div class="<%= GetRegionCSSClass(InsertSpaceCheckBox) %>">
        <core:FieldView ID="InsertSpaceFieldView" runat="server" InputToDisplayID="InsertSpaceCheckBox" />
        <core:CheckBox ID="InsertSpaceCheckBox" runat="server" ExtendedTemplate-DisplayName="Insert space" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
