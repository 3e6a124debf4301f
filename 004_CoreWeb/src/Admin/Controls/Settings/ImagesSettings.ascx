<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.ImagesSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:IntSetting ID="ProductImageMaxWidthField" runat="server" SettingReference="ProductImageMaxWidth" />
        <cs:IntSetting ID="ProductImageMaxHeightField" runat="server" SettingReference="ProductImageMaxHeight" />
        <cs:IntSetting ID="CategoryImageMaxWidthField" runat="server" SettingReference="CategoryImageMaxWidth" />
        <cs:IntSetting ID="CategoryImageMaxHeightField" runat="server" SettingReference="CategoryImageMaxHeight" />
    </Settings>
</admin:SettingsEditor>
