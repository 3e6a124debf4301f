namespace Core.Web.Admin.Controls.Setup
{
    public partial class AccountDetails
    {
        protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
        protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView LoginFieldView;
        protected global::Core.Web.Objects.Controls.TextBox LoginField;
        protected global::Core.Web.Objects.Controls.FieldView PasswordFieldView;
        protected global::Core.Web.Objects.Controls.TextBox PasswordField;
        protected global::Core.Web.Objects.Controls.FieldView ConfirmPasswordFieldView;
        protected global::Core.Web.Objects.Controls.TextBox ConfirmPasswordField;
        protected global::Core.Web.Objects.Controls.FieldView EmailFieldView;
        protected global::Core.Web.Objects.Controls.TextBox EmailField;
        protected global::Core.Web.Objects.Controls.FieldView FirstNameFieldView;
        protected global::Core.Web.Objects.Controls.TextBox FirstNameField;
        protected global::Core.Web.Objects.Controls.FieldView LastNameFieldView;
        protected global::Core.Web.Objects.Controls.TextBox LastNameField;
        protected global::Core.Web.Admin.PageElements.SpanButton Previous;
        protected global::Core.Web.Admin.PageElements.SpanButton Next;
    }
}
