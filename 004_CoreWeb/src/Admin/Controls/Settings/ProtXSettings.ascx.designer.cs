namespace Core.Web.Admin.Controls.Settings
{
    public partial class ProtXSettings
    {
        protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting ProtXPaymentUrl;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting ProtXVendor;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting ProtXEncryptionKey;
    }
}
