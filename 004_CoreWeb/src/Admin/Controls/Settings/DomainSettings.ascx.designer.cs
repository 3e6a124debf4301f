namespace Core.Web.Admin.Controls.Settings
{
	public partial class DomainSettings
	{
		protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting DomainField;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting CompanyNameField;

		protected global::Core.Web.Objects.Controls.Settings.StringSetting StoreNameField;

		protected global::Core.Web.Objects.Controls.Settings.CopyrightSetting CopyrightField;

		protected global::Core.Web.Objects.Controls.Settings.BooleanSetting EnableSSLField;

		protected global::Core.Web.Admin.Controls.FileUpload.FileSetting LogoField;
	}
}
