namespace Core.Web.Admin.Controls.Settings
{
	public partial class CommonMetaDataSettings
	{
		protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting BackendMetaTitlePrefix;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting FrontendMetaTitlePrefix;
	}
}
