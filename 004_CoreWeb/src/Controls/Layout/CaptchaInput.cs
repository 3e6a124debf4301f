namespace Core.Web.Controls.Layout
{
    using System;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using norteNia.BLL.Web;
    using norteNia.Controls;
    using norteNia.Controls.Inputs;
    using norteNia.Controls.Inputs.Common;
    using norteNia.Controls.Validation;

    using Web;
    using Services;
    using Objects.Controls;
    using FieldView = Core.Web.Objects.Controls.FieldView;

    /// <summary>
    /// Provides a control, that is used to display a generated image, that contains number, and a text box for typing numbers in the image.
    /// </summary>
    public partial class CaptchaInput : BaseControl, IValidatorInput, IRichInput, IControlContainer, IGroupValidator
    {
        /// <summary>
        /// The template.
        /// </summary>
        private readonly CoreControlTemplate template = new CoreControlTemplate();

        /// <summary>
        /// The error message.
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// The isValid.
        /// </summary>
        private bool isValid = true;

        /// <summary>
        /// The validation group.
        /// </summary>
        private string validationGroup = string.Empty;

        #region Auto-generated fields

        /// <summary>
        /// The captcha code field view.
        /// </summary>
        protected FieldView CaptchaCodeFieldView;

        /// <summary>
        /// The captcha image key.
        /// </summary>
        protected HiddenField CaptchaImageKey;

        /// <summary>
        /// The captcha code field.
        /// </summary>
        protected Objects.Controls.TextBox CaptchaCodeField;

        #endregion

        /// <summary>
        /// Gets the client identifier of the captcha image.
        /// </summary>
        protected string ImageID
        {
            get
            {
                // The client ID prefix keeps element IDs distinct when a page has several captcha
                // controls; the script below looks them up by these IDs.
                return this.ClientID + "CaptchaImage";
            }
        }

        /// <summary>
        /// Gets the client identifier of the reload button.
        /// </summary>
        protected string ReloadButtonID
        {
            get
            {
                return this.ClientID + "ReloadCaptcha";
            }
        }

        /// <summary>
        /// Gets or sets the tab index of the code field.
        /// </summary>
        public short TabIndex
        {
            get
            {
                return CaptchaCodeField.TabIndex;
            }

            set
            {
                CaptchaCodeField.TabIndex = value;
            }
        }

        #region Validation

        /// <summary>
        /// Gets the validation message for the specified validator.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }

            set
            {
                errorMessage = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the control is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return isValid;
            }

            set
            {
                isValid = value;
            }
        }

        /// <summary>
        /// Validates the input.
        /// </summary>
        public override void Validate()
        {
            // The hidden key and the typed code are checked together by the captcha service.
            var validationState = CaptchaService.Validate(CaptchaImageKey.Value, (string)CaptchaCodeField.PropertyValue);
            isValid = validationState.IsValid;
            // Reads the first message even when validation passes, so the service has to return at
            // least one message every time.
            ErrorMessage = validationState.ErrorMessages[0];
        }
        #endregion

        /// <summary>
        /// The event handler for the Init event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Lets the field view render this whole control as its input.
            CaptchaCodeFieldView.InputToDisplay = this;
        }

        /// <summary>
        /// The event handler for the PreRender event. Is used to register the client scripts.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnPreRender(EventArgs e)
        {
            // The script is registered on every render, postbacks included, so the client plugin
            // is set up again after a full page refresh.
            RegisterScripts(BuildInitializationScript());
            base.OnPreRender(e);
        }

        /// <summary>
        /// Resets control to its default state.
        /// </summary>
        public void ResetFields()
        {
            CaptchaCodeField.PropertyValue = string.Empty;
        }

        /// <summary>
        /// Builds the client initialization script.
        /// </summary>
        /// <returns>The initialization script.</returns>
        private string BuildInitializationScript()
        {
            var script = new StringBuilder();
            script.Append("$(function(){");
            // Double braces give literal braces in the format string, opening the options object
            // literal.
            script.AppendFormat("$('#{0}').captcha({{", ImageID);
            script.AppendFormat("reloadButton: '#{0}',", ReloadButtonID);
            script.AppendFormat("keyCodeInput: '#{0}',", CaptchaImageKey.ClientID);
            // The service URL is built from the application path, so it also works when the site
            // runs in a virtual directory.
            script.AppendFormat("serviceUrl: '{0}CaptchaService.aspx'", BaseApplication.ApplicationPath);
            script.Append("});");
            script.Append("});");
            return script.ToString();
        }

        /// <summary>
        /// Registers the client scripts.
        /// </summary>
        /// <param name="initializationScript">The initialization script.</param>
        private void RegisterScripts(string initializationScript)
        {
            // When a ScriptManager is on the page, the script is registered through it so the
            // startup script also runs after partial postbacks; otherwise the standard page script
            // manager is used.
            var scriptManager = ScriptManager.GetCurrent(this.Page);
            if (scriptManager != null)
            {
                // The key uses the client ID, so each captcha instance registers its own script
                // once.
                ScriptManager.RegisterStartupScript(this, typeof(CaptchaInput), this.ClientID + js.Initialization, initializationScript, true);
                return;
            }

            this.Page.ClientScript.RegisterStartupScript(typeof(CaptchaInput), this.ClientID + js.Initialization, initializationScript, true);
        }

        /// <summary>
        /// Adds the control.
        /// </summary>
        /// <param name="control">The control.</param>
        public void AddControl(Control control)
        {
            this.Controls.Add(control);
        }

        #region Inputs.IControl Implementation
        /// <summary>
        /// Gets the template for the current control.
        /// </summary>
        public IControlTemplate Template
        {
            get
            {
                return this.template;
            }
        }
        #endregion

        #region Inputs.IInput Implementation

        /// <summary>
        /// Gets or sets the value of the control.
        /// </summary>
        public object PropertyValue
        {
            get
            {
                return CaptchaCodeField.PropertyValue;
            }

            set
            {
                CaptchaCodeField.PropertyValue = value;
            }
        }

        /// <summary>
        /// Clears the current input.
        /// </summary>
        public void Clear()
        {
            // Clears Text, while ResetFields clears PropertyValue.
            CaptchaCodeField.Text = string.Empty;
        }
        #endregion

        #region IValidator Implementation
        /// <summary>
        /// Gets the group of validator.
        /// </summary>
        public string ValidationGroup
        {
            get
            {
                return validationGroup;
            }

            set
            {
                validationGroup = value;
            }
        }
        #endregion
    }
}
