namespace Core.Web.Admin.Controls.Settings
{
	public partial class ContentPageMetaDataSettings
	{
		protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting ContentPageMetaKeywords;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting ContentPageMetaDescription;
	}
}
