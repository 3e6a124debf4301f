namespace Core.Web.Admin.Controls.Settings
{
    public partial class PhonesSettings
    {
        protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting PhoneNumberField;
    }
}
