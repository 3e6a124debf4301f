namespace Core.Web.Admin.Controls.Settings
{
	public partial class AnalyticsSettings
	{
		protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting GoogleAnalyticsScriptField;

		protected global::Core.Web.Objects.Controls.Settings.BooleanSetting GoogleAnalyticsEnabledField;
	}
}
