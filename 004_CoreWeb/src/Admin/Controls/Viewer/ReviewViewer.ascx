<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.ReviewViewer" %>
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
    <div class="<%= GetRegionCSSClass(AuthorLabel) %>">
        <core:FieldView ID="AuthorFieldView" runat="server" InputToDisplayID="AuthorLabel" />
        <core:Label ID="AuthorLabel" runat="server" Template-PropertyName="Author" />
    </div>
    <div class="<%= GetRegionCSSClass(CreationDateLabel) %>">
        <core:FieldView ID="CreationDateFieldView" runat="server" InputToDisplayID="CreationDateLabel" />
        <core:Label ID="CreationDateLabel" runat="server" Template-PropertyName="CreationDate" />
    </div>
    <div class="<%= GetRegionCSSClass(ProductLabel) %>">
        <core:FieldView ID="ProductFieldView" runat="server" InputToDisplayID="ProductLabel" />
        <core:Label ID="ProductLabel" runat="server" Template-PropertyName="Product.Title" />
    </div>
    <div class="<%= GetRegionCSSClass(TextLabel) %>">
        <core:FieldView ID="TextFieldView" runat="server" InputToDisplayID="TextLabel" />
        <core:WysiwygLabel ID="TextLabel" runat="server" Template-PropertyName="Text" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
