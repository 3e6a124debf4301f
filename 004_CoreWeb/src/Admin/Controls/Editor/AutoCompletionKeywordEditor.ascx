<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.AutoCompletionKeywordEditor" %>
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
    <div class="<%= GetRegionCSSClass(Text) %>">
        <core:FieldView ID="TextFieldView" runat="server" InputToDisplayID="Text" />
        <core:TextBox ID="Text" runat="server" ExtendedTemplate-PropertyName="Text" />
    </div>
    <div class="<%= GetRegionCSSClass(Enabled) %>">
        <core:FieldView ID="EnabledFieldView" runat="server" InputToDisplayID="Enabled" />
        <core:CheckBox ID="Enabled" runat="server" ExtendedTemplate-PropertyName="Enabled" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
