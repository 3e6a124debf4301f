<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.ProductFileEditor" %>
<%@ Register TagPrefix="admin" TagName="FileUpload" Src="~/Admin/Controls/FileUpload/FileUpload.ascx" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="admin" TagName="FileUpload" Src="~/Admin/Controls/FileUpload/FileUpload.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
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
    <div class="<%= GetRegionCSSClass(IsPreview) %>">
        <core:FieldView ID="IsPreviewFieldView" runat="server" InputToDisplayID="IsPreview" />
        <core:CheckBox ID="IsPreview" runat="server" ExtendedTemplate-PropertyName="IsPreview" />
    </div>
    <div class="<%= GetRegionCSSClass(File) %>">
        <core:FieldView ID="FileNameFieldView" runat="server" InputToDisplayID="File" />
        <admin:FileUpload ID="File" runat="server" ExtendedTemplate-PropertyName="FileName" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
