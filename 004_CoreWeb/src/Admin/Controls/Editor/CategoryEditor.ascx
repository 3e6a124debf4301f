<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.CategoryEditor" %>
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
    <div class="<%= GetRegionCSSClass(Name) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="Name" />
        <core:TextBox ID="Name" runat="server" ExtendedTemplate-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(ParentCategory) %>">
        <core:FieldView ID="ParentCategoryFieldView" runat="server" InputToDisplayID="ParentCategory" />
        <trees:CategoryParentList ID="ParentCategory" runat="server" Template-PropertyName="ParentCategory" />
    </div>
    <div class="<%= GetRegionCSSClass(UrlField) %>">
        <core:FieldView ID="UrlFieldView" runat="server" InputToDisplayID="UrlField" />
        <core:TextBox ID="UrlField" runat="server" ExtendedTemplate-PropertyName="Url" />
    </div>
    <div class="<%= GetRegionCSSClass(MetaTitle) %>">
        <core:FieldView ID="MetaTitleFieldView" runat="server" InputToDisplayID="MetaTitle" />
        <core:TextBox ID="MetaTitle" runat="server" ExtendedTemplate-PropertyName="MetaTitle" />
    </div>
    <div class="<%= GetRegionCSSClass(MetaKeywords) %>">
        <core:FieldView ID="MetaKeywordsFieldView" runat="server" InputToDisplayID="MetaKeywords" />
        <core:TextBox ID="MetaKeywords" runat="server" ExtendedTemplate-PropertyName="MetaKeywords" />
    </div>
    <div class="<%= GetRegionCSSClass(MetaDescription) %>">
        <core:FieldView ID="MetaDescriptionFieldView" runat="server" InputToDisplayID="MetaDescription" />
        <core:TextBox ID="MetaDescription" runat="server" ExtendedTemplate-PropertyName="MetaDescription" TextMode="MultiLine" Rows="3" />
    </div>
    <div class="<%= GetRegionCSSClass(Enabled) %>">
        <core:FieldView ID="EnabledFieldView" runat="server" InputToDisplayID="Enabled" />
        <core:CheckBox ID="Enabled" runat="server" ExtendedTemplate-PropertyName="Enabled" />
    </div>
    <div class="<%= GetRegionCSSClass(SubscriptionOnly) %>">
        <core:FieldView ID="SubscriptionOnlyFieldView" runat="server" InputToDisplayID="SubscriptionOnly" />
        <core:CheckBox ID="SubscriptionOnly" runat="server" ExtendedTemplate-PropertyName="SubscriptionOnly" />
    </div>
    <nc:CollapsableBox ID="ImageBox" runat="server">
        <Header>Image</Header>
        <Body>
        <div class="<%= GetRegionCSSClass(TitleField) %>">
            <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleField" />
            <core:TextBox ID="TitleField" runat="server" ExtendedTemplate-PropertyName="Image.Title" />
        </div>
        <div class="<%= GetRegionCSSClass(ImageUploader) %>">
            <core:FieldView ID="FileFieldView" runat="server" InputToDisplayID="ImageUploader" />
            <admin:FileUpload ID="ImageUploader" runat="server" ExtendedTemplate-PropertyName="Image.FileName" />
        </div>
        <div class="<%= GetRegionCSSClass(SaveToMediaLibrary) %>">
            <core:FieldView ID="SaveToMediaLibraryFieldView" runat="server" InputToDisplayID="SaveToMediaLibrary" />
            <core:CheckBox ID="SaveToMediaLibrary" runat="server" ExtendedTemplate-IsForSave="false" />
        </div>
        <div class="<%= GetRegionCSSClass(MediaCategoryField) %>">
            <core:FieldView ID="MediaCategoryFieldView" runat="server" InputToDisplayID="MediaCategoryField" />
            <trees:MediaCategoryParentList ID="MediaCategoryField" runat="server" Template-IsForSave="false" />
        </div>
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
