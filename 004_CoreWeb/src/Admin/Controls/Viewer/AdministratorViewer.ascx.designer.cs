namespace Core.Web.Admin.Controls.Viewer {
	public partial class AdministratorViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView LoginFieldView;
		protected global::Core.Web.Objects.Controls.Label Login;
		protected global::Core.Web.Objects.Controls.FieldView PasswordFieldView;
		protected global::Core.Web.Objects.Controls.Label Password;
		protected global::Core.Web.Objects.Controls.FieldView ConfirmationFieldView;
		protected global::Core.Web.Objects.Controls.Label Confirmation;
		protected global::Core.Web.Objects.Controls.FieldView EmailFieldView;
		protected global::Core.Web.Objects.Controls.Label Email;
		protected global::Core.Web.Objects.Controls.FieldView RoleFieldView;
		protected global::Core.Web.Objects.Controls.Label Role;
		protected global::Core.Web.Objects.Controls.FieldView FirstNameFieldView;
		protected global::Core.Web.Objects.Controls.Label FirstName;
		protected global::Core.Web.Objects.Controls.FieldView LastNameFieldView;
		protected global::Core.Web.Objects.Controls.Label LastName;
		protected global::Core.Web.Objects.Controls.FieldView LastLoginDateFieldView;
		protected global::Core.Web.Objects.Controls.Label LastLoginDate;
	}
}
