namespace Core.Web.Admin.Controls.Settings
{
    public partial class PayPalSettings
    {
        protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting PayPalPaymentUrl;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting PayPalAccount;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting PaymentCanceledMessage;
    }
}
