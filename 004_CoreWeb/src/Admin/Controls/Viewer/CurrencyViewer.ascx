<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.CurrencyViewer" %>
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
    <div class="<%= GetRegionCSSClass(CodeLabel) %>">
        <core:FieldView ID="CodeFieldView" runat="server" InputToDisplayID="CodeLabel" />
        <core:Label ID="CodeLabel" runat="server" Template-PropertyName="CurrencyCode" />
    </div>
    <div class="<%= GetRegionCSSClass(NameLabel) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="NameLabel" />
        <core:Label ID="NameLabel" runat="server" Template-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(DescriptionLabel) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="DescriptionLabel" />
        <core:Label ID="DescriptionLabel" runat="server" Template-PropertyName="Description" />
    </div>
    <div class="<%= GetRegionCSSClass(CurrensySymbolLabel) %>">
        <core:FieldView ID="CurrensySymbolFieldView" runat="server" InputToDisplayID="CurrensySymbolLabel" />
        <core:Label ID="CurrensySymbolLabel" runat="server" Template-PropertyName="CurrencySymbol" />
    </div>
    <div class="<%= GetRegionCSSClass(SymbolIsBeforeValueLabel) %>">
        <core:FieldView ID="SymbolIsBeforeValueFieldView" runat="server" InputToDisplayID="SymbolIsBeforeValueLabel" />
        <core:Label ID="SymbolIsBeforeValueLabel" runat="server" Template-PropertyName="SymbolIsBeforeValue" />
    </div>
    <div class="<%= GetRegionCSSClass(InsertSpaceLabel) %>">
        <core:FieldView ID="InsertSpaceFieldView" runat="server" InputToDisplayID="InsertSpaceLabel" />
        <core:Label ID="InsertSpaceLabel" runat="server" Template-DisplayName="Insert space" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
