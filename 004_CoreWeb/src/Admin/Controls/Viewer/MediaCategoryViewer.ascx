<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.MediaCategoryViewer" %>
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
    <div class="<%= GetRegionCSSClass(ParentLabel) %>">
        <core:FieldView ID="ParentFieldView" runat="server" InputToDisplayID="ParentLabel" />
        <core:Label ID="ParentLabel" runat="server" Template-PropertyName="Parent.Title" />
    </div>
    <div class="<%= GetRegionCSSClass(CategoryTypeLabel) %>">
        <core:FieldView ID="CategoryTypeFieldView" runat="server" InputToDisplayID="CategoryTypeLabel" />
        <core:Label ID="CategoryTypeLabel" runat="server" Template-PropertyName="CategoryType.Title" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
