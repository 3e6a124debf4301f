<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.XMLSiteMapViewer" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<%@ Register TagPrefix="admin" TagName="SiteMapExport" Src="~/Admin/Controls/XMLSiteMap/SiteMapExport.ascx" %>
<div class="viewer">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(Priority) %>">
        <core:FieldView ID="PriorityFieldView" runat="server" InputToDisplayID="Priority" />
        <core:Label ID="Priority" runat="server" Template-PropertyName="Priority" />
    </div>
    <div class="<%= GetRegionCSSClass(ChangeFrequency) %>">
        <core:FieldView ID="SitemapChangeFrequencyFieldView" runat="server" InputToDisplayID="ChangeFrequency" />
        <core:Label ID="ChangeFrequency" runat="server" Template-PropertyName="SitemapChangeFrequency.Name" />
    </div>
    <div class="<%= GetRegionCSSClass(FileName) %>">
        <core:FieldView ID="FileNameFieldView" runat="server" InputToDisplayID="FileName" />
        <core:Label ID="FileName" runat="server" Template-PropertyName="FileName" />
    </div>
    <div class="<%= GetRegionCSSClass(MaxRecordsCountPerFile) %>">
        <core:FieldView ID="MaxRecordsCountPerFileFieldView" runat="server" InputToDisplayID="MaxRecordsCountPerFile" />
        <core:Label ID="MaxRecordsCountPerFile" runat="server" Template-PropertyName="MaxRecordsCountPerFile" />
    </div>
    <admin:SiteMapExport ID="SiteMapExport" runat="server" />
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
