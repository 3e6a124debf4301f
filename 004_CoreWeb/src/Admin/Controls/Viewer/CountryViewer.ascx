<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.CountryViewer" %>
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
    <div class="<%= GetRegionCSSClass(NameLabel) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="NameLabel" />
        <core:Label ID="NameLabel" runat="server" Template-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(CodeLabel) %>">
        <core:FieldView ID="CodeFieldView" runat="server" InputToDisplayID="CodeLabel" />
        <core:Label ID="CodeLabel" runat="server" Template-PropertyName="Code" />
    </div>
    <div class="<%= GetRegionCSSClass(OrderNumberLabel) %>">
        <core:FieldView ID="OrderNumberFieldView" runat="server" InputToDisplayID="OrderNumberLabel" />
        <core:Label ID="OrderNumberLabel" runat="server" Template-PropertyName="OrderNumber" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
