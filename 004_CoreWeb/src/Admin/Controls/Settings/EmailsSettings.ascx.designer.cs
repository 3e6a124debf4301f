namespace Core.Web.Admin.Controls.Settings
{
	public partial class EmailsSettings
	{
		protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting AdminEmailField;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting SupportEmailField;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting ContactEmailField;
	}
}
