<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.MediaFileViewer" %>
<%@ Register TagPrefix="admin" TagName="MediaFileCategoriesViewer" Src="~/Admin/Controls/Binding/MediaFiles/MediaFileCategoriesViewer.ascx" %>
<%@ Register TagPrefix="admin" TagName="MediaFileImagesList" Src="~/Admin/Controls/MediaFileImagesList.ascx" %>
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
    <div class="<%= GetRegionCSSClass(FileNameLabel) %>">
        <core:FieldView ID="FileNameFieldView" runat="server" InputToDisplayID="FileNameLabel" />
        <core:Label ID="FileNameLabel" runat="server" Template-PropertyName="FileName" />
    </div>
    <div class="region">
        <core:StaticLabel ID="MediaFileCategoriesLabel" runat="server" />
        <admin:MediaFileCategoriesViewer ID="MediaFileCategories" runat="server" />
    </div>
    <nc:CollapsableBox ID="FilesCollapsableBox" runat="server">
        <Header>File</Header>
        <Body>
        <admin:MediaFileImagesList ID="ImagesListControl" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
