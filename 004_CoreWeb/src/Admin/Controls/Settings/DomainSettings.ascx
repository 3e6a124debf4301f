<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.DomainSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<%@ Register TagPrefix="fu" TagName="FileSetting" Src="~/Admin/Controls/FileUpload/FileSetting.ascx" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="DomainField" runat="server" SettingReference="Domain" />
        <cs:StringSetting ID="CompanyNameField" runat="server" SettingReference="CompanyName" />
        <cs:StringSetting ID="StoreNameField" runat="server" SettingReference="StoreName" />
        <cs:CopyrightSetting ID="CopyrightField" runat="server" SettingReference="Copyright" />
        <cs:BooleanSetting ID="EnableSSLField" runat="server" SettingReference="EnableSSL" />
        <fu:FileSetting ID="LogoField" runat="server" SettingReference="Logo" />
    </Settings>
</admin:SettingsEditor>
