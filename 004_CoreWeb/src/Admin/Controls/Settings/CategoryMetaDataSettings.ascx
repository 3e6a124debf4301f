<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.CategoryMetaDataSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="CategoryMetaTitle" runat="server" SettingReference="CategoryMetaTitle" />
        <cs:StringSetting ID="CategoryMetaKeywords" runat="server" SettingReference="CategoryMetaKeywords" />
        <cs:StringSetting ID="CategoryMetaDescription" runat="server" SettingReference="CategoryMetaDescription" />
    </Settings>
</admin:SettingsEditor>
