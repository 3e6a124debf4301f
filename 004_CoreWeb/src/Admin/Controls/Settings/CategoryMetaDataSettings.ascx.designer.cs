namespace Core.Web.Admin.Controls.Settings
{
	public partial class CategoryMetaDataSettings
	{
		protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting CategoryMetaTitle;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting CategoryMetaKeywords;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting CategoryMetaDescription;
	}
}
