namespace Core.Web.Controls.Layout
{
    using norteNia.Controls;
    using norteNia.Controls.Utilities;
    using norteNia.Core.Config.Constants;
    using norteNia.Validation.Validators;

    using norteNia.Core.Validation.Regex;
    using DBO.Config.Customers;
    using DBO.Service.Customers;
    using norteNia.BLL.Security;
    using Constants.UI;
    using Controls.Common;
    using Objects.Controls;
    using Objects.Shopping;

    /// <summary>
    /// Provides a "Contact Us" control.
    /// </summary>
    public partial class ContactUsControl : FrontControl
    {
        /// <summary>
        /// Vertical offset passed to every notification and error box shown by this form.
        /// </summary>
        private const int MessageBoxTopPosition = 50;

        #region Auto-generated fields

        /// <summary>
        /// The validation summary.
        /// </summary>
        protected PopupValidationSummary ValidationSummary;

        /// <summary>
        /// The first name field view.
        /// </summary>
        protected FieldView FirstNameFieldView;

        /// <summary>
        /// The first name field.
        /// </summary>
        protected TextBox FirstNameField;

        /// <summary>
        /// The contact number field view.
        /// </summary>
        protected FieldView ContactNumberFieldView;

        /// <summary>
        /// The contact number field.
        /// </summary>
        protected TextBox ContactNumberField;

        /// <summary>
        /// The last name field view.
        /// </summary>
        protected FieldView LastNameFieldView;

        /// <summary>
        /// The last name field.
        /// </summary>
        protected TextBox LastNameField;

        /// <summary>
        /// The email field view.
        /// </summary>
        protected FieldView EmailFieldView;

        /// <summary>
        /// The email field.
        /// </summary>
        protected TextBox EmailField;

        /// <summary>
        /// The message field view.
        /// </summary>
        protected FieldView MessageFieldView;

        /// <summary>
        /// The message field.
        /// </summary>
        protected TextBox MessageField;

        /// <summary>
        /// The captcha control.
        /// </summary>
        protected CaptchaInput CaptchaControl;

        #endregion

        #region Control Flow

        /// <summary>
        /// The event handler for Init event. Is used to initialize validation for control's UI elements.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            // The phone number is checked against the numeric pattern and the email against the
            // email pattern, on top of the fields' own validators.
            ContactNumberField.Template.Validators.Add(new RegularExpressionValidator(RegexTemplates.Numeric));
            EmailField.Template.Validators.Add(new RegularExpressionValidator(RegexTemplates.Email));
            InitializeDisplayNames();
        }

        /// <summary>
        /// The event handler for Load event. Is used to load the values from the DB.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Prefill runs only on the first request, so values the user typed are not overwritten
            // on postback.
            if (!IsPostBack && SecurityController.CurrentUser != null)
            {
                var customer = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);
                if (customer != null)
                {
                    // Assumes the customer has a profile and an account; a null one would throw
                    // here.
                    FirstNameField.Text = customer.CustomerProfile.FirstName;
                    LastNameField.Text = customer.CustomerProfile.LastName;
                    ContactNumberField.Text = customer.CustomerProfile.Phone;
                    EmailField.Text = customer.Account.Email;
                }
            }
        }
        #endregion

        #region State Handling

        /// <summary>
        /// Sends the email with the typed text, personal information and contact number to administrator.
        /// </summary>
        public void Send()
        {
            // An invalid form sends nothing and shows no message from this method.
            if (IsValid)
            {
                var mailResult = CustomerMailer.SendContactFormMessages(
                    FirstNameField.Text,
                    LastNameField.Text,
                    EmailField.Text,
                    ContactNumberField.Text,
                    MessageField.Text);

                // Success is shown only when both ApplicationInstance.Instance exists and the mail
                // went out; every other case falls through to the error message.
                if (norteNia.BLL.Web.ApplicationInstance.Instance != null)
                {
                    if (mailResult)
                    {
                        ShowNotificationMessage(
                            Config<Messages>.Current.Success,
                            false,
                            MessageBoxTopPosition,
                            Config<Messages>.Current.ContactUsSentMessage);
                        return;
                    }
                }

                ShowErrorMessage(
                    Config<Messages>.Current.OneOrMoreErrors,
                    false,
                    MessageBoxTopPosition,
                    Config<Messages>.Current.ContactUsErrorMessage);
            }
        }

        /// <summary>
        /// Clears text fields of the control.
        /// </summary>
        public void ResetFields()
        {
            // Clears every TextBox under this control, including nested ones.
            var textFields = PageManager.GetControls<TextBox>(this);
            foreach (var textField in textFields)
            {
                textField.PropertyValue = string.Empty;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes labels' texts.
        /// </summary>
        private void InitializeDisplayNames()
        {
            // Labels come from the same field strings as the customer profile, so both forms read
            // the same.
            FirstNameField.Template.DisplayName = Config<CustomerConfig>.Current.FieldStrings["CustomerProfile.FirstName"];
            LastNameField.Template.DisplayName = Config<CustomerConfig>.Current.FieldStrings["CustomerProfile.LastName"];
            EmailField.Template.DisplayName = Config<CustomerConfig>.Current.FieldStrings["Account.Email"];
            ContactNumberField.Template.DisplayName = Config<UI>.Current.ContactNumber;
            MessageField.Template.DisplayName = Config<UI>.Current.Message;
            CaptchaControl.Template.DisplayName = Config<UI>.Current.ValidationCode;
        }
        #endregion
    }
}
