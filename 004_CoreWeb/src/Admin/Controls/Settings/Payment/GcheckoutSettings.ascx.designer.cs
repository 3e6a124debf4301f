namespace Core.Web.Admin.Controls.Settings.Payment
{
    public partial class GcheckoutSettings
    {
        protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting GcheckoutPaymentUrl;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting GcheckoutMerchantID;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting GcheckoutMerchantKey;
        protected global::Core.Web.Objects.Controls.Settings.IntSetting GoogleCheckoutBasketExpirationMinutes;
        protected global::Core.Web.Objects.Controls.Settings.FactoryDropDownSetting GcheckoutCurrencyID;
    }
}
