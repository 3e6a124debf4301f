<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.ProtXSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="ProtXPaymentUrl" runat="server" SettingReference="ProtXPaymentUrl" />
        <cs:StringSetting ID="ProtXVendor" runat="server" SettingReference="ProtXVendor" />
        <cs:StringSetting ID="ProtXEncryptionKey" runat="server" SettingReference="ProtXEncryptionKey" />
    </Settings>
</admin:SettingsEditor>
