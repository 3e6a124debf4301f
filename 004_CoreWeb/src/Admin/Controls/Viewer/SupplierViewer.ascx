<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.SupplierViewer" %>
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
    <div class="<%= GetRegionCSSClass(ContactNameLabel) %>">
        <core:FieldView ID="ContactNameFieldView" runat="server" InputToDisplayID="ContactNameLabel" />
        <core:Label ID="ContactNameLabel" runat="server" Template-PropertyName="ContactName" />
    </div>
    <div class="<%= GetRegionCSSClass(ContactPhoneLabel) %>">
        <core:FieldView ID="ContactPhoneFieldView" runat="server" InputToDisplayID="ContactPhoneLabel" />
        <core:Label ID="ContactPhoneLabel" runat="server" Template-PropertyName="ContactPhone" />
    </div>
    <div class="<%= GetRegionCSSClass(EmailLabel) %>">
        <core:FieldView ID="EmailFieldView" runat="server" InputToDisplayID="EmailLabel" />
        <core:Label ID="EmailLabel" runat="server" Template-PropertyName="Email" />
    </div>
    <div class="<%= GetRegionCSSClass(StockPeriodLabel) %>">
        <core:FieldView ID="StockPeriodView" runat="server" InputToDisplayID="StockPeriodLabel" />
        <core:Label ID="StockPeriodLabel" runat="server" Template-PropertyName="StockPeriod.Name" />
    </div>
    <div class="<%= GetRegionCSSClass(NotesLabel) %>">
        <core:FieldView ID="NotesFieldView" runat="server" InputToDisplayID="NotesLabel" />
        <core:Label ID="NotesLabel" runat="server" Template-PropertyName="Notes" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
