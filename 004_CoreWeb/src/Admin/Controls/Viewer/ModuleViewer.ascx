<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.ModuleViewer" %>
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
    <div class="<%= GetRegionCSSClass(TitleLabel) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleLabel" />
        <core:Label ID="TitleLabel" runat="server" Template-PropertyName="Title" />
    </div>
    <div class="<%= GetRegionCSSClass(NameLabel) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="NameLabel" />
        <core:Label ID="NameLabel" runat="server" Template-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(ShortDescriptionLabel) %>">
        <core:FieldView ID="ShortDescriptionFieldView" runat="server" InputToDisplayID="ShortDescriptionLabel" />
        <core:Label ID="ShortDescriptionLabel" runat="server" Template-PropertyName="ShortDescription" />
    </div>
    <div class="<%= GetRegionCSSClass(DescriptionLabel) %>">
        <core:FieldView ID="DescriptionFieldView" runat="server" InputToDisplayID="DescriptionLabel" />
        <core:WysiwygLabel ID="DescriptionLabel" runat="server" Template-PropertyName="Description" />
    </div>
    <div class="<%= GetRegionCSSClass(EnabledLabel) %>">
        <core:BooleanLabel ID="EnabledLabel" runat="server" Template-PropertyName="Enabled" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
