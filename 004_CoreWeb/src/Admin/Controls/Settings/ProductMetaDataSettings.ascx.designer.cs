namespace Core.Web.Admin.Controls.Settings
{
    public partial class ProductMetaDataSettings
    {
        protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting ProductMetaTitle;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting ProductMetaKeywords;
        protected global::Core.Web.Objects.Controls.Settings.StringSetting ProductMetaDescription;
    }
}
