<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.PayPalSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="PayPalPaymentUrl" runat="server" SettingReference="PayPalPaymentUrl" />
        <cs:StringSetting ID="PayPalAccount" runat="server" SettingReference="PayPalAccount" />
        <cs:StringSetting ID="PaymentCanceledMessage" runat="server" SettingReference="PaymentCanceledMessage" />
    </Settings>
</admin:SettingsEditor>
