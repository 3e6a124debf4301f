<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.CommonMetaDataSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="BackendMetaTitlePrefix" runat="server" SettingReference="BackendMetaTitlePrefix" />
        <cs:StringSetting ID="FrontendMetaTitlePrefix" runat="server" SettingReference="FrontendMetaTitlePrefix" />
    </Settings>
</admin:SettingsEditor>
