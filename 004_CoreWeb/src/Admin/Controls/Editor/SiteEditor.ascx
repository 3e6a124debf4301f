<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Editor.SiteEditor" %>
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
    <div class="<%= GetRegionCSSClass(Name) %>">
        <core:FieldView ID="NameFieldView" runat="server" InputToDisplayID="Name" />
        <core:TextBox ID="Name" runat="server" ExtendedTemplate-PropertyName="Name" />
    </div>
    <div class="<%= GetRegionCSSClass(Domen) %>">
        <core:FieldView ID="DomenFieldView" runat="server" InputToDisplayID="Domen" />
        <core:TextBox ID="Domen" runat="server" ExtendedTemplate-PropertyName="Domen" />
    </div>
    <div class="<%= GetRegionCSSClass(Address) %>">
        <core:FieldView ID="AddressFieldView" runat="server" InputToDisplayID="Address" />
        <core:TextBox ID="Address" runat="server" ExtendedTemplate-PropertyName="Address" />
    </div>
    <div class="<%= GetRegionCSSClass(DefaultSite) %>">
        <core:FieldView ID="DefaultSiteFieldView" runat="server" InputToDisplayID="DefaultSite" />
        <core:CheckBox ID="DefaultSite" runat="server" ExtendedTemplate-PropertyName="DefaultSite" />
    </div>
    <div class="<%= GetRegionCSSClass(ShowInLanguageSelector) %>">
        <core:FieldView ID="ShowInLanguageSelectorFieldView" runat="server" InputToDisplayID="ShowInLanguageSelector" />
        <core:CheckBox ID="ShowInLanguageSelector" runat="server" ExtendedTemplate-PropertyName="ShowInLanguageSelector" />
    </div>
    <div class="<%= GetRegionCSSClass(FtpServer) %>">
        <core:FieldView ID="FtpServerFieldView" runat="server" InputToDisplayID="FtpServer" />
        <core:TextBox ID="FtpServer" runat="server" ExtendedTemplate-PropertyName="FtpServer" />
    </div>
    <div class="<%= GetRegionCSSClass(FtpUser) %>">
        <core:FieldView ID="FtpUserFieldView" runat="server" InputToDisplayID="FtpUser" />
        <core:TextBox ID="FtpUser" runat="server" ExtendedTemplate-PropertyName="FtpUser" />
    </div>
    <div class="<%= GetRegionCSSClass(FtpPassword) %>">
        <core:FieldView ID="FtpPasswordFieldView" runat="server" InputToDisplayID="FtpPassword" />
        <core:TextBox ID="FtpPassword" runat="server" ExtendedTemplate-PropertyName="FtpPassword" />
    </div>
    <admin:HorizontalButtonsPanel ID="Buttons" runat="server" />
</div>
