namespace Core.Web.Controls.Customers
{
    public partial class LoginForm
    {
        protected global::Core.Web.Objects.Controls.FieldView LoginFieldView;
        protected global::Core.Web.Objects.Controls.TextBox LoginField;
        protected global::Core.Web.Objects.Controls.FieldView PasswordFieldView;
        protected global::Core.Web.Objects.Controls.TextBox PasswordField;
    }
}
