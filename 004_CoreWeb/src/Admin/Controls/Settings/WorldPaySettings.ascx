<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.WorldPaySettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="WorldPayPaymentUrl" runat="server" SettingReference="WorldPayPaymentUrl" />
        <cs:StringSetting ID="WorldPayInstalationID" runat="server" SettingReference="WorldPayInstalationID" />
    </Settings>
</admin:SettingsEditor>
