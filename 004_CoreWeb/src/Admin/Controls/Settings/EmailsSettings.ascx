<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.EmailsSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="AdminEmailField" runat="server" SettingReference="AdminEmail" />
        <cs:StringSetting ID="SupportEmailField" runat="server" SettingReference="SupportEmail" />
        <cs:StringSetting ID="ContactEmailField" runat="server" SettingReference="ContactEmail" />
    </Settings>
</admin:SettingsEditor>
