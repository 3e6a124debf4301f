<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.ContentPageEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="trees" Namespace="Core.Web.Admin.Controls.Trees" Assembly="Core.Web" %>
<div id="<%= EditFormID %>" class="editor">
    <script type="text/javascript" src="<%= ResolveUrl("~/Admin/Files/js/UrlBuilder.js") %>"></script>
    <nc:CollapsableBox ID="Details" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(ParentContentPage) %>">
        <core:FieldView ID="ParentContentPageFieldView" runat="server" InputToDisplayID="ParentContentPage" />
        <trees:ContentPageParentList ID="ParentContentPage" runat="server" ExtendedTemplate-PropertyName="ParentContentPage" ExtendedTemplate-DisplayName="Parent page" />
    </div>
    <div class="<%= GetRegionCSSClass(TitleField) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleField" />
        <core:TextBox ID="TitleField" runat="server" ExtendedTemplate-PropertyName="Title" />
    </div>
    <div class="<%= GetRegionCSSClass(Header) %>">
        <core:FieldView ID="HeaderFieldView" runat="server" InputToDisplayID="Header" />
        <core:TextBox ID="Header" runat="server" ExtendedTemplate-PropertyName="Header" />
    </div>
    <div class="<%= GetRegionCSSClass(Url) %>">
        <core:FieldView ID="UrlFieldView" runat="server" InputToDisplayID="Url" />
        <core:TextBox ID="Url" runat="server" ExtendedTemplate-PropertyName="Url" />
    </div>
    <div class="<%= GetRegionCSSClass(Content) %>">
        <core:FieldView ID="ContentFieldView" runat="server" InputToDisplayID="Content" />
        <core:TextArea ID="Content" runat="server" ExtendedTemplate-PropertyName="Content" />
    </div>
    <div class="<%= GetRegionCSSClass(SubscriptionOnly) %>">
        <core:FieldView ID="SubscriptionOnlyFieldView" runat="server" InputToDisplayID="SubscriptionOnly" />
        <core:CheckBox ID="SubscriptionOnly" runat="server" ExtendedTemplate-PropertyName="SubscriptionOnly" />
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
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
