<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.AdvertisementSourceViewer" %>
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
    <div class="<%= GetRegionCSSClass(CustomersCountLabel) %>">
        <core:FieldView ID="CustomersCountFieldView" runat="server" InputToDisplayID="CustomersCountLabel" />
        <core:Label ID="CustomersCountLabel" runat="server" Template-PropertyName="Count" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
