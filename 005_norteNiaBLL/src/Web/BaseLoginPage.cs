using System;
using System.Web.UI.WebControls;
using norteNia.Controls.Inputs;
using norteNia.BLL.Security;
using norteNia.Core.Config;
using norteNia.Core.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Utilities;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Contains logic for login pages.
    /// </summary>
    public abstract class BaseLoginPage : BasePage
    {
        /// <summary>
        /// Control for login entry.
        /// </summary>
        protected norteNia.Controls.Inputs.TextBox LoginBox;

        /// <summary>
        /// Control for password entry.
        /// </summary>
        protected norteNia.Controls.Inputs.TextBox PasswordBox;

        /// <summary>
        /// Validator for the credentials entered.
        /// </summary>
        protected norteNia.Controls.Inputs.CustomValidator CredentialsValidator;

        /// <summary>
        /// Gets the URL of a page to be redirected to after the user is logged in the system.
        /// </summary>
        /// <value>The default page URL.</value>
        public abstract string DefaultPageUrl { get; }

        /// <summary>
        /// Gets a service for validation credentials entered.
        /// </summary>
        /// <value>The account service.</value>
        public abstract IAccountService AccountService { get; }

        /// <summary>
        /// Email for support.
        /// </summary>
        /// <value>Support email.</value>
        public virtual string SupportEmail
        {
            get { return ConfigurationContainer.Current.Mail.SupportEmail; }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            LoginBox.Template.IsRequired = true;
            PasswordBox.Template.IsRequired = true;
        }

        /// <summary>
        /// Performs login into the system.
        /// </summary>
        protected void Login()
        {
            // All three validators run, so every error is shown together.
            LoginBox.Validate();
            PasswordBox.Validate();
            CredentialsValidator.Validate();
            if (LoginBox.IsValid && PasswordBox.IsValid && CredentialsValidator.IsValid)
            {
                // Sign-in and the login date come before the redirect, because the redirect ends
                // the response.
                SecurityController.SignIn(LoginBox.Text, SecurityArea, Remember);
                UpdateLastLoginDate(LoginBox.Text);
                Redirect();
            }
        }

        protected void UpdateLastLoginDate(string login)
        {
            // The account is fetched again by login to stamp the date.
            var user = AccountService.GetAccountByLogin(login);
            user.LastLoginDate = DateTimeUtility.Now;
            AccountService.Save(user);
        }

        /// <summary>
        /// Performs a redirection to an URL specified in RawUrl.
        /// If this raw url is empty redirects to <see cref="DefaultPageUrl"/>.
        /// </summary>
        protected virtual void Redirect()
        {
            string returnRawUrl = RequestParamParser.InGet(Core.Config.Constants.Config<BLL.Constants.UrlConstants>.Current.ReturnUrlParameterName, string.Empty);
            // A missing return URL, or one outside this host, falls back to DefaultPageUrl.
            if (string.IsNullOrEmpty(returnRawUrl) || !IsLocalUrl(returnRawUrl))
            {
                returnRawUrl = DefaultPageUrl;
            }
            Response.Redirect(returnRawUrl);
        }

        /// <summary>
        /// Determines whether the URL points to this site.
        /// </summary>
        private bool IsLocalUrl(string url)
        {
            if (url.StartsWith("/"))
            {
                // "//host" and "/\host" resolve to another host, so only a single leading slash
                // counts as local.
                return url.Length == 1 || (url[1] != '/' && url[1] != '\\');
            }
            if (url.StartsWith("\\"))
            {
                return false;
            }
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri))
            {
                return false;
            }
            if (!uri.IsAbsoluteUri)
            {
                return true;
            }
            // Absolute URLs count as local only with http or https and the same host as the
            // request; the port is not compared.
            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                   && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Performs a validation of login and password.
        /// </summary>
        protected void ValidateUser(object source, ServerValidateEventArgs args)
        {
            // Empty fields count as valid here, leaving them to the required-field checks so only
            // one message appears.
            if (string.IsNullOrEmpty(LoginBox.Text) || string.IsNullOrEmpty(PasswordBox.Text))
            {
                args.IsValid = true;
                return;
            }

            // Any result other than Success leaves the credentials invalid.
            args.IsValid = false;
            AccountValidateResult result = AccountService.ValidateAccount(LoginBox.Text, PasswordBox.Text);
            if (AccountValidateResult.Success.Equals(result))
            {
                args.IsValid = true;
                return;
            }
            if (AccountValidateResult.IncorrectLogin.Equals(result)
                || AccountValidateResult.IncorrectPassword.Equals(result))
            {
                CredentialsValidator.ErrorMessage = string.Format(Core.Config.Constants.Config<Core.Constants.Messages>.Current.IncorrectPasswordMessageTemplate, SupportEmail);
                LoginBox.IsValid = false;
                PasswordBox.IsValid = false;

            }
            // A locked account gets its own message and keeps the input fields marked valid.
            if (AccountValidateResult.AccountLocked.Equals(result))
            {
                CredentialsValidator.ErrorMessage = string.Format(Core.Config.Constants.Config<Core.Constants.Messages>.Current.AccountLockedMessageTemplate, SupportEmail);
            }
        }

        /// <summary>
        /// Holds a value indicating whether to remember user after logout.
        /// </summary>
        protected virtual bool Remember
        {
            get { return false; }
        }

        /// <summary>
        /// Holds a part of page URL to redirect to after login.
        /// </summary>
        protected virtual string SecurityArea
        {
            get { return string.Empty; }
        }
    }
}
