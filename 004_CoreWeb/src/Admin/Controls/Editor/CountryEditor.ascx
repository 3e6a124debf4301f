<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.CountryEditor" %>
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
    <div class="<%= GetRegionCSSClass(NameTextBox) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="NameTextBox" />
        <core:TextBox ID="NameTextBox" runat="server" ExtendedTemplate-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(CodeTextBox) %>">
        <core:FieldView ID="CodeFieldView" runat="server" InputToDisplayID="CodeTextBox" />
        <core:TextBox ID="CodeTextBox" runat="server" ExtendedTemplate-PropertyName="Code" />
    </div>
    <div class="<%= GetRegionCSSClass(OrderNumberTextBox) %>">
        <core:FieldView ID="OrderNumberFieldView" runat="server" InputToDisplayID="OrderNumberTextBox" />
        <core:TextBox ID="OrderNumberTextBox" runat="server" ExtendedTemplate-PropertyName="OrderNumber" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
