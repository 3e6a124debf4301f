namespace Core.Web.Admin.Controls.Settings
{
    public partial class WorldPaySettings
    {
        protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting WorldPayPaymentUrl;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting WorldPayInstalationID;
    }
}
