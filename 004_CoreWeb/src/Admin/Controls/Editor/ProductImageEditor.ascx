<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.ProductImageEditor" %>
<%@ Register TagPrefix="admin" TagName="FileUpload" Src="~/Admin/Controls/FileUpload/FileUpload.ascx" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="FileUpload" Src="~/Admin/Controls/FileUpload/FileUpload.ascx" %>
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
    <div class="<%= GetRegionCSSClass(TitleField) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleField" />
        <core:TextBox ID="TitleField" runat="server" ExtendedTemplate-PropertyName="Title" />
    </div>
    <div class="<%= GetRegionCSSClass(ImageUploader) %>">
        <core:FieldView ID="FileFieldView" runat="server" InputToDisplayID="ImageUploader" />
        <admin:FileUpload ID="ImageUploader" runat="server" ExtendedTemplate-PropertyName="FileName" />
    </div>
    <div class="<%= GetRegionCSSClass(IsMain) %>">
        <core:FieldView ID="IsMainFieldView" runat="server" InputToDisplayID="IsMain" />
        <core:CheckBox ID="IsMain" runat="server" ExtendedTemplate-PropertyName="IsMain" />
    </div>
    <div class="<%= GetRegionCSSClass(SaveToMediaLibrary) %>">
        <core:FieldView ID="SaveToMediaLibraryFieldView" runat="server" InputToDisplayID="SaveToMediaLibrary" />
        <core:CheckBox ID="SaveToMediaLibrary" runat="server" ExtendedTemplate-IsForSave="false" />
    </div>
    <div class="<%= GetRegionCSSClass(CategoryField) %>">
        <core:FieldView ID="CategoryFieldView" runat="server" InputToDisplayID="CategoryField" />
        <trees:MediaCategoryParentList ID="CategoryField" runat="server" Template-IsForSave="false" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
