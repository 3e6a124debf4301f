<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.SupplierEditor" %>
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
    <div class="<%= GetRegionCSSClass(Title) %>">
        <core:FieldView ID="TitleFieldView" runat="server" InputToDisplayID="Title" />
        <core:TextBox ID="Title" runat="server" ExtendedTemplate-PropertyName="Title" />
    </div>
    <div class="<%= GetRegionCSSClass(UrlField) %>">
        <core:FieldView ID="UrlFieldView" runat="server" InputToDisplayID="UrlField" />
        <core:TextBox ID="UrlField" runat="server" ExtendedTemplate-PropertyName="Url" />
    </div>
    <div class="<%= GetRegionCSSClass(ContactName) %>">
        <core:FieldView ID="ContactNameFieldView" runat="server" InputToDisplayID="ContactName" />
        <core:TextBox ID="ContactName" runat="server" ExtendedTemplate-PropertyName="ContactName" />
    </div>
    <div class="<%= GetRegionCSSClass(ContactPhone) %>">
        <core:FieldView ID="ContactPhoneFieldView" runat="server" InputToDisplayID="ContactPhone" />
        <core:TextBox ID="ContactPhone" runat="server" ExtendedTemplate-PropertyName="ContactPhone" />
    </div>
    <div class="<%= GetRegionCSSClass(Email) %>">
        <core:FieldView ID="EmailFieldView" runat="server" InputToDisplayID="Email" />
        <core:TextBox ID="Email" runat="server" ExtendedTemplate-PropertyName="Email" />
    </div>
    <div class="<%= GetRegionCSSClass(StockPeriod) %>">
        <core:FieldView ID="StockPeriodFieldView" runat="server" InputToDisplayID="StockPeriod" />
        <core:DropDownList ID="StockPeriod" runat="server" ExtendedTemplate-PropertyName="StockPeriod" />
    </div>
    <div class="<%= GetRegionCSSClass(Notes) %>">
        <core:FieldView ID="NotesFieldView" runat="server" InputToDisplayID="Notes" />
        <core:TextBox ID="Notes" runat="server" ExtendedTemplate-PropertyName="Notes" TextMode="MultiLine" Rows="5" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
