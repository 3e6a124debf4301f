<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.PhonesSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="PhoneNumberField" runat="server" SettingReference="PhoneNumber" />
    </Settings>
</admin:SettingsEditor>
