<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Viewer.SiteViewer" %>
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
    <div class="<%= GetRegionCSSClass(Name) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="Name" />
        <core:Label ID="Name" runat="server" Template-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(Domen) %>">
        <core:FieldView ID="DomenFieldView" runat="server" InputToDisplayID="Domen" />
        <core:Label ID="Domen" runat="server" Template-PropertyName="Domen" />
    </div>
    <div class="<%= GetRegionCSSClass(Address) %>">
        <core:FieldView ID="AddressFieldView" runat="server" InputToDisplayID="Address" />
        <core:Label ID="Address" runat="server" Template-PropertyName="Address" />
    </div>
    <div class="<%= GetRegionCSSClass(DefaultSite) %>">
        <core:BooleanLabel ID="DefaultSite" runat="server" Template-PropertyName="DefaultSite" />
    </div>
    <div class="<%= GetRegionCSSClass(ShowInLanguageSelector) %>">
        <core:BooleanLabel ID="ShowInLanguageSelector" runat="server" Template-PropertyName="ShowInLanguageSelector" />
    </div>
    <div class="<%= GetRegionCSSClass(FtpServer) %>">
        <core:FieldView ID="FtpServerFieldView" runat="server" InputToDisplayID="FtpServer" />
        <core:Label ID="FtpServer" runat="server" Template-PropertyName="FtpServer" />
    </div>
    <div class="<%= GetRegionCSSClass(FtpUser) %>">
        <core:FieldView ID="FtpUserFieldView" runat="server" InputToDisplayID="FtpUser" />
        <core:Label ID="FtpUser" runat="server" Template-PropertyName="FtpUser" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
