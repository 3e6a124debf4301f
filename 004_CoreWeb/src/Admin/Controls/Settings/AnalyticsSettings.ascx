<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.AnalyticsSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="GoogleAnalyticsScriptField" runat="server" SettingReference="GoogleAnalyticsScript" TextMode="MultiLine" Rows="6" />
        <cs:BooleanSetting ID="GoogleAnalyticsEnabledField" runat="server" SettingReference="GoogleAnalyticsEnabled" />
    </Settings>
</admin:SettingsEditor>
