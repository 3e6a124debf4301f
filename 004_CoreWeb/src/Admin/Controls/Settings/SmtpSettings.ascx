<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.SmtpSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="SmtpHostField" runat="server" SettingReference="SmtpHost" />
        <cs:StringSetting ID="SmtpUserField" runat="server" SettingReference="SmtpUser" />
        <cs:StringSetting ID="SmtpPasswordField" runat="server" SettingReference="SmtpPassword" />
    </Settings>
</admin:SettingsEditor>
