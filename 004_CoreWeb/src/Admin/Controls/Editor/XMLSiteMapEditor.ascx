<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.XMLSiteMapEditor" %>
<%@ Register TagPrefix="admin" TagName="ValidationSummary" Src="~/Admin/PageElements/ValidationSummary.ascx" %>
<%@ Register TagPrefix="admin" TagName="ActionResultView" Src="~/Admin/PageElements/ActionResultView.ascx" %>
<%@ Register TagPrefix="admin" TagName="HorizontalButtonsPanel" Src="~/Admin/Controls/HorizontalButtonsPanel.ascx" %>
<%@ Register TagPrefix="nc" Namespace="norteNia.Controls" Assembly="norteNia.Controls" %>
<%@ Register TagPrefix="core" Namespace="Core.Web.Objects.Controls" Assembly="Core.Web" %>
<div id="<%= EditFormID %>" class="editor">
    <nc:CollapsableBox ID="Messages" runat="server">
        <Body>
            <admin:ValidationSummary ID="Errors" runat="server" />
            <admin:ActionResultView ID="CustomActionResult" runat="server" />
        </Body>
    </nc:CollapsableBox>
    <div class="<%= GetRegionCSSClass(Priority) %>">
        <core:FieldView ID="PriorityFieldView" runat="server" InputToDisplayID="Priority" />
        <core:TextBox ID="Priority" runat="server" ExtendedTemplate-PropertyName="Priority" />
    </div>
    <div class="<%= GetRegionCSSClass(ChangeFrequency) %>">
        <core:FieldView ID="SitemapChangeFrequencyFieldView" runat="server" InputToDisplayID="ChangeFrequency" />
        <core:DropDownList ID="ChangeFrequency" runat="server" ExtendedTemplate-PropertyName="SitemapChangeFrequency" />
    </div>
    <div class="<%= GetRegionCSSClass(FileName) %>">
        <core:FieldView ID="FileNameFieldView" runat="server" InputToDisplayID="FileName" />
        <core:TextBox ID="FileName" runat="server" ExtendedTemplate-PropertyName="FileName" />
    </div>
    <div class="<%= GetRegionCSSClass(MaxRecordsCountPerFile) %>">
        <core:FieldView ID="MaxRecordsCountPerFileFieldView" runat="server" InputToDisplayID="MaxRecordsCountPerFile" />
        <core:TextBox ID="MaxRecordsCountPerFile" runat="server" ExtendedTemplate-PropertyName="MaxRecordsCountPerFile" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
