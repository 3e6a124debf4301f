<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.ProductMetaDataSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="ProductMetaTitle" runat="server" SettingReference="ProductMetaTitle" />
        <cs:StringSetting ID="ProductMetaKeywords" runat="server" SettingReference="ProductMetaKeywords" />
        <cs:StringSetting ID="ProductMetaDescription" runat="server" SettingReference="ProductMetaDescription" />
    </Settings>
</admin:SettingsEditor>
