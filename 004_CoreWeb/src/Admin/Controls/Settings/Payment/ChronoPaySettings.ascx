<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.Payment.ChronoPaySettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="ChronoPayPaymentUrl" runat="server" SettingReference="ChronoPayPaymentUrl" />
        <cs:StringSetting ID="ChronoPayProductId" runat="server" SettingReference="ChronoPayProductId" />
        <cs:StringSetting ID="ChronoPayProductName" runat="server" SettingReference="ChronoPayProductName" />
    </Settings>
</admin:SettingsEditor>
