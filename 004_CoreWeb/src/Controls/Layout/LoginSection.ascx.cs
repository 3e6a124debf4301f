/*
 * Drives a login form. Initialization marks both fields required, places the popup validation
 * summary and titles the button. Load wires the Enter key of each input flagged for
 * submit-on-enter to the login button's postback, and pre-render registers the forgot-password
 * startup script for the link's client ID. On click, credentials are checked through
 * CustomerService. Success signs the user in to the security area resolved from the request URL,
 * then either shows a welcome notice or redirects to a local return URL. Wrong credentials and
 * locked accounts each show their own error.
 */
using System;
using System.Web.UI.HtmlControls;
using norteNia.BLL.Security;
using norteNia.Controls.Constants;
using norteNia.Controls.Utilities;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;
using Core.DBO.Entity.Security.Config;
using Core.DBO.Service.Customers;
using norteNia.BLL.Utilities;

namespace Core.Web.Controls.Layout
{
    /// <summary>
    /// Represents login section with forma and validation summary.
    /// </summary>
    public class LoginSection : Core.Web.Objects.Controls.FrontControl
    {
        private const int MessageBoxTopPosition = 50;
        private SiteSecurityArea securityArea;

        protected HtmlAnchor ForgotPassword;
        protected Core.Web.Objects.Controls.TextBox LoginField;
        protected Core.Web.Objects.Controls.TextBox PasswordField;
        protected Core.Web.Controls.Common.SpanButton LoginButton;
        protected Core.Web.Controls.Common.PopupValidationSummary ValidationSummary;

        /// <summary>
        /// Gets script that should be passed to the KeyDownScript property of the searche results section.
        /// </summary>
        /// <value>The script.</value>
        public string KeyDownScript
        {
            // Returns the login button's postback reference. OnLoad embeds it in each Enter-key
            // handler, and it is checked for emptiness there before any handler is added.
            get { return this.LoginButton.PostbackReference; }
        }

        /// <summary>
        /// Resolves the area from the full request URL once and caches it. When no area matches,
        /// the field stays null, so the lookup repeats on each read and the key returned is an
        /// empty string.
        /// </summary>
        protected string SecurityArea
        {
            get
            {
                if (this.securityArea == null)
                {
                    this.securityArea = Config<SecurityConfig>.Current.GetArea(Request.Url.ToString());
                }

                return this.securityArea != null ? this.securityArea.Key : string.Empty;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.LoginField.Template.IsRequired = true;
            this.PasswordField.Template.IsRequired = true;
            this.ValidationSummary.TopPosition = MessageBoxTopPosition;

            this.InitButtonTitles();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!string.IsNullOrEmpty(KeyDownScript))
            {
                foreach (norteNia.Controls.IAttributeCollection control in PageManager.GetControls<norteNia.Controls.IAttributeCollection>(this))
                {
                    if (control.IsSubmitOnEnterKey)
                    {
                        InputsUtility.AddHandler(control, "onkeydown", string.Format(Config<JSConstants>.Current.OnEnterScriptPattern, KeyDownScript));
                    }
                }
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            ClientScriptManager.RegisterStartUpScript(js.Initialization,
                Objects.Utility.JSHelpers.JSHelper.ForgotPassword(Objects.Utility.JSHelpers.JSHelper.IdSelector(this.ForgotPassword.ClientID)));
        }

        /// <summary>
        /// Verifies login request.
        /// </summary>
        protected void LoginClickHandler(object sender, EventArgs e)
        {
            Validate();
            if (IsValid)
            {
                var validateResult = CustomerService.ValidateAccount(this.LoginField.Text, this.PasswordField.Text);
                // Overwrites the validation result, so the page also reports invalid when the form
                // passed validation but the account check did not.
                IsValid = AccountValidateResult.Success.Equals(validateResult);

                if (IsValid)
                {
                    SecurityController.SignIn(this.LoginField.Text, this.SecurityArea, false);
                    // The return URL comes from the query string under the configured parameter
                    // name and defaults to empty.
                    var returnUrl = RequestParamParser.InGet(Config<norteNia.BLL.Constants.UrlConstants>.Current.ReturnUrlParameterName, string.Empty);
                    if (string.IsNullOrEmpty(returnUrl) || !this.IsLocalUrl(returnUrl))
                    {
                        SecurityController.AuthenticateRequest(this.Context, this.SecurityArea);
                        ShowNotificationMessage(messages.Welcome, false, MessageBoxTopPosition, messages.SuccessfullLoginMessage);
                    }
                    else
                    {
                        // Response.Redirect ends the current response, so the success message is
                        // stored in the session action result for the next request to show.
                        ApplicationInstance.SessionActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Success, messages.SuccessfullLoginMessage);
                        Response.Redirect(returnUrl);
                    }
                }
                else
                {
                    // Wrong login and wrong password share one message and both fields are marked
                    // invalid, so the form does not show which part was wrong. Non-success results
                    // other than these and a locked account show no message.
                    if (AccountValidateResult.IncorrectPassword.Equals(validateResult) || AccountValidateResult.IncorrectLogin.Equals(validateResult))
                    {
                        ShowErrorMessage(messages.OneOrMoreErrors, false, MessageBoxTopPosition, string.Format(messages.IncorrectPasswordMessageTemplate, SupportEmail));
                        this.LoginField.IsValid = false;
                        this.PasswordField.IsValid = false;
                    }

                    if (AccountValidateResult.AccountLocked.Equals(validateResult))
                    {
                        ShowErrorMessage(messages.OneOrMoreErrors, false, MessageBoxTopPosition, string.Format(messages.AccountLockedMessageTemplate, SupportEmail));
                    }
                }
            }
        }

        private void InitButtonTitles()
        {
            this.LoginButton.Title = Config<UI>.Current.LoginButtonTitle;
        }

        private bool IsLocalUrl(string url)
        {
            foreach (char c in url)
            {
                if (char.IsControl(c))
                {
                    return false;
                }
            }

            Uri absoluteUri;
            // Under Mono a path such as "/Basket.aspx" also parses as an absolute file: URI.
            if (!url.StartsWith("/") && Uri.TryCreate(url, UriKind.Absolute, out absoluteUri))
            {
                return (absoluteUri.Scheme == Uri.UriSchemeHttp || absoluteUri.Scheme == Uri.UriSchemeHttps)
                    && string.Equals(absoluteUri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
            }

            return !url.StartsWith("//") && !url.StartsWith("/\\") && !url.StartsWith("\\");
        }
    }
}
