<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.ContentPageMetaDataSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="ContentPageMetaKeywords" runat="server" SettingReference="ContentPageMetaKeywords" />
        <cs:StringSetting ID="ContentPageMetaDescription" runat="server" SettingReference="ContentPageMetaDescription" />
    </Settings>
</admin:SettingsEditor>
