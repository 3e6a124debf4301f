<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.ModuleEditor" %>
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
    <div class="<%= GetRegionCSSClass(Title) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="Title" />
        <core:TextBox ID="Title" runat="server" ExtendedTemplate-PropertyName="Title" />
    </div>
    <div class="<%= GetRegionCSSClass(Name) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="Name" />
        <core:TextBox ID="Name" runat="server" ExtendedTemplate-PropertyName="Name" Enabled="false" ExtendedTemplate-IsForSave="false" />
    </div>
    <div class="<%= GetRegionCSSClass(ShortDescription) %>">
        <core:FieldView ID="ShortDescriptionFieldView" runat="server" InputToDisplayID="ShortDescription" />
        <core:TextBox ID="ShortDescription" runat="server" ExtendedTemplate-PropertyName="ShortDescription" />
    </div>
    <div class="<%= GetRegionCSSClass(Description) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="Description" />
        <core:TextArea ID="Description" runat="server" ExtendedTemplate-PropertyName="Description" />
    </div>
    <div class="<%= GetRegionCSSClass(Enabled) %>">
        <core:FieldView ID="EnabledFieldView" runat="server" InputToDisplayID="Enabled" />
        <core:CheckBox ID="Enabled" runat="server" ExtendedTemplate-PropertyName="Enabled" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
