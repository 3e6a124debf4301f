<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.AddressViewer" %>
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
    <div class="<%= GetRegionCSSClass(AddressLine1Label) %>">
        <core:FieldView ID="AddressLine1FieldView" runat="server" InputToDisplayID="AddressLine1Label" />
        <core:Label ID="AddressLine1Label" runat="server" Template-PropertyName="AddressLine1" />
    </div>
    <div class="<%= GetRegionCSSClass(AddressLine2Label) %>">
        <core:FieldView ID="AddressLine2FieldView" runat="server" InputToDisplayID="AddressLine2Label" />
        <core:Label ID="AddressLine2Label" runat="server" Template-PropertyName="AddressLine2" />
    </div>
    <div class="<%= GetRegionCSSClass(PostcodeLabel) %>">
        <core:FieldView ID="PostcodeFieldView" runat="server" InputToDisplayID="PostcodeLabel" />
        <core:Label ID="PostcodeLabel" runat="server" Template-PropertyName="Postcode" />
    </div>
    <div class="<%= GetRegionCSSClass(TownNameLabel) %>">
        <core:FieldView ID="TownNameFieldView" runat="server" InputToDisplayID="TownNameLabel" />
        <core:Label ID="TownNameLabel" runat="server" Template-PropertyName="Town.Name" Template-DisplayName="Town" />
    </div>
    <div class="<%= GetRegionCSSClass(CountyNameLabel) %>">
        <core:FieldView ID="CountyNameFieldView" runat="server" InputToDisplayID="CountyNameLabel" />
        <core:Label ID="CountyNameLabel" runat="server" Template-PropertyName="Town.County.Name" Template-DisplayName="County" />
    </div>
    <div class="<%= GetRegionCSSClass(CountryNameLabel) %>">
        <core:FieldView ID="CountryNameFieldView" runat="server" InputToDisplayID="CountryNameLabel" />
        <core:Label ID="CountryNameLabel" runat="server" Template-PropertyName="Town.County.Country.Name" Template-DisplayName="Country" />
    </div>
    <div class="input-region">
        <asp:Label ID="IsMainFieldView" runat="server" Text="Main address:" />
        <asp:Label ID="IsMainLabel" runat="server" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
