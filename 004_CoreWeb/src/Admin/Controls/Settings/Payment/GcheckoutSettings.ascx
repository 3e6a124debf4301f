<%@ Control Language="C#" Inherits="Core.Web.Admin.Controls.Settings.Payment.GcheckoutSettings" %>
<%@ Register TagPrefix="admin" TagName="SettingsEditor" Src="~/Admin/PageElements/SettingsEditor.ascx" %>
<%@ Register TagPrefix="cs" Namespace="Core.Web.Objects.Controls.Settings" Assembly="Core.Web" %>
<admin:SettingsEditor ID="SettingsEditorContainer" runat="server">
    <Settings>
        <cs:StringSetting ID="GcheckoutPaymentUrl" runat="server" SettingReference="GcheckoutPaymentUrl" />
        <cs:StringSetting ID="GcheckoutMerchantID" runat="server" SettingReference="GcheckoutMerchantID" />
        <cs:StringSetting ID="GcheckoutMerchantKey" runat="server" SettingReference="GcheckoutMerchantKey" />
        <cs:IntSetting ID="GoogleCheckoutBasketExpirationMinutes" runat="server" SettingReference="GoogleCheckoutBasketExpirationMinutes" />
        <cs:FactoryDropDownSetting ID="GcheckoutCurrencyID" runat="server" SettingReference="GcheckoutCurrencyID" />
    </Settings>
</admin:SettingsEditor>
