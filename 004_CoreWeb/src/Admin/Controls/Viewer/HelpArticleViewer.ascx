<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.HelpArticleViewer" %>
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
    <div class="<%= GetRegionCSSClass(TitleField) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="TitleField" />
        <core:Label ID="TitleField" runat="server" Template-PropertyName="Title" />
    </div>
    <div class="<%= GetRegionCSSClass(ShortDescription) %>">
        <core:FieldView ID="ShortDescriptionViewFieldView" runat="server" InputToDisplayID="ShortDescription" />
        <core:Label ID="ShortDescription" runat="server" Template-PropertyName="ShortDescription" />
    </div>
    <div class="<%= GetRegionCSSClass(HelpArticleType) %>">
        <core:FieldView ID="HelpArticleTypeFieldView" runat="server" InputToDisplayID="HelpArticleType" />
        <core:Label ID="HelpArticleType" runat="server" Template-PropertyName="HelpArticleType.Name" />
    </div>
    <div class="<%= GetRegionCSSClass(ContentText) %>">
        <core:FieldView ID="ContentFieldView" runat="server" InputToDisplayID="ContentText" />
        <core:WysiwygLabel ID="ContentText" runat="server" Template-PropertyName="Content" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
