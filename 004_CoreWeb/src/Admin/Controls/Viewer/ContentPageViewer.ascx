<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.ContentPageViewer" %>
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
    <div class="<%= GetRegionCSSClass(ParentContentPage) %>">
        <core:FieldView ID="ParentContentPageFieldView" runat="server" InputToDisplayID="ParentContentPage" />
        <core:Label ID="ParentContentPage" runat="server" Template-PropertyName="ParentContentPage.Header" Template-DisplayName="Parent page" />
    </div>
    <div class="<%= GetRegionCSSClass(TitleField) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleField" />
        <core:Label ID="TitleField" runat="server" Template-PropertyName="Title" />
    </div>
    <div class="<%= GetRegionCSSClass(Header) %>">
        <core:FieldView ID="HeaderFieldView" runat="server" InputToDisplayID="Header" />
        <core:Label ID="Header" runat="server" Template-PropertyName="Header" />
    </div>
    <div class="<%= GetRegionCSSClass(Url) %>">
        <core:FieldView ID="UrlFieldView" runat="server" InputToDisplayID="Url" />
        <asp:HyperLink ID="ContentPageUrl" runat="server" Target="_blank" />
        <core:Label ID="Url" runat="server" Template-PropertyName="Url" Visible="false" />
    </div>
    <div class="<%= GetRegionCSSClass(Content) %>">
        <core:FieldView ID="ContentFieldView" runat="server" InputToDisplayID="Content" />
        <core:WysiwygLabel ID="Content" runat="server" Template-PropertyName="Content" />
    </div>
    <div class="<%= GetRegionCSSClass(MetaKeywords) %>">
        <core:FieldView ID="MetaKeywordsFieldView" runat="server" InputToDisplayID="MetaKeywords" />
        <core:Label ID="MetaKeywords" runat="server" Template-PropertyName="MetaKeywords" />
    </div>
    <div class="<%= GetRegionCSSClass(MetaDescription) %>">
        <core:FieldView ID="MetaDescriptionFieldView" runat="server" InputToDisplayID="MetaDescription" />
        <core:Label ID="MetaDescription" runat="server" Template-PropertyName="MetaDescription" />
    </div>
    <div class="<%= GetRegionCSSClass(SubscriptionOnly) %>">
        <core:BooleanLabel ID="SubscriptionOnly" runat="server" Template-PropertyName="SubscriptionOnly" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
