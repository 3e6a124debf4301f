<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.MediaCategoryEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="trees" Namespace="Core.Web.Admin.Controls.Trees" Assembly="Core.Web" %>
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
    <div class="<%= GetRegionCSSClass(ParentCategoryField) %>">
        <core:FieldView ID="ParentFieldView" runat="server" InputToDisplayID="ParentCategoryField" />
        <trees:MediaCategoryParentList ID="ParentCategoryField" runat="server" Template-PropertyName="Parent" />
    </div>
    <div class="<%= GetRegionCSSClass(CategoryTypeField) %>">
        <core:FieldView ID="CategoryTypeFieldView" runat="server" InputToDisplayID="CategoryTypeField" />
        <core:DropDownList ID="CategoryTypeField" runat="server" ExtendedTemplate-PropertyName="CategoryType" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
