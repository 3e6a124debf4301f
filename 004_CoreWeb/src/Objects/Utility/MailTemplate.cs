/*
 * Extends the base mail template with SMTP settings taken from global settings, a template
 * directory chosen by the current UI culture, and a fixed set of named placeholder parameters.
 * SMTP host, user and password each use the global setting when it is non-empty and otherwise fall
 * back to the base value. The two constructors without a directory build one by formatting the
 * configured directory template with the current thread's UI culture name. AppendDefaultParams,
 * AppendGreeting and AppendSignature all add entries through the base AppendParam, keyed by the
 * constants below.
 */
namespace Core.Web.Objects.Utility
{
    #region using

    using norteNia.Core.Config.Constants;
    using norteNia.BLL.Utilities.Email;
    using Core.DBO.Static;
    using norteNia.BLL.Web;
    using Core.Web.Constants;
    using Core.Web.Constants.UI;

    #endregion

    public class MailTemplate : norteNia.BLL.Utilities.Email.MailTemplate
    {
        /// <summary>
        /// Keys added by AppendDefaultParams; a template refers to these exact names, so renaming a
        /// constant breaks every template that uses the old name.
        /// </summary>
        public const string CompanyUrlParam = "CompanyUrl";
        public const string CompanyNameParam = "CompanyName";
        public const string CompanyAddressParam = "CompanyAddress";
        public const string CompanyPlainTextAddressParam = "CompanyPlainTextAddress";
        public const string AllRightsReserved = "AllRightsReserved";
        public const string SiteTitle = "SiteTitle";

        /// <summary>
        /// Keys added by AppendGreeting and AppendSignature; the label values come from the
        /// localized email template text.
        /// </summary>
        public const string Dear = "Dear";
        public const string Name = "Name";
        public const string KindRegards = "KindRegards";
        public const string SiteAdministrator = "SiteAdministrator";
        public const string Email = "Email";
        public const string AdminEmail = "AdminEmail";
        public const string Website = "Website";
        public const string SiteUrl = "SiteUrl";

        public override string SmtpHost
        {
            get
            {
                // A null or empty global setting falls through to the base value, so clearing the
                // setting restores the base default rather than sending with an empty host.
                var smtpHost = GlobalSettingsCollection.Instance.SmtpHost.Value;
                if (!string.IsNullOrEmpty(smtpHost))
                    return smtpHost;
                return base.SmtpHost;
            }
        }

        public override string SmtpUser
        {
            get
            {
                var smtpUser = GlobalSettingsCollection.Instance.SmtpUser.Value;
                if (!string.IsNullOrEmpty(smtpUser))
                    return smtpUser;
                return base.SmtpUser;
            }
        }

        public override string SmtpPassword
        {
            get
            {
                var smtpPassword = GlobalSettingsCollection.Instance.SmtpPassword.Value;
                if (!string.IsNullOrEmpty(smtpPassword))
                    return smtpPassword;
                return base.SmtpPassword;
            }
        }

        /// <summary>
        /// Shortcut to the localized text used for the greeting and signature labels.
        /// </summary>
        protected static EmailTemplatesUI TemplatesUI
        {
            get { return Config<EmailTemplatesUI>.Current; }
        }

        /// <summary>
        /// If the directory template were "Templates/{0}/" and the UI culture "de-DE", the base
        /// would receive "Templates/de-DE/", so each thread's culture picks its own template
        /// folder.
        /// </summary>
        public MailTemplate(string bodyTemplate)
            : base(
                string.Format(Config<EmailTemplates>.Current.MailTemplatesDirectoryTemplate,
                              System.Threading.Thread.CurrentThread.CurrentUICulture.Name), bodyTemplate)
        {
        }

        public MailTemplate(string headerTemplate, string bodyTemplate, string footerTemplate)
            : base(
                string.Format(Config<EmailTemplates>.Current.MailTemplatesDirectoryTemplate,
                              System.Threading.Thread.CurrentThread.CurrentUICulture.Name), headerTemplate, bodyTemplate,
                footerTemplate)
        { }

        /// <summary>
        /// An explicit directory skips the culture lookup entirely.
        /// </summary>
        public MailTemplate(string templateDirectory, string headerTemplate, string bodyTemplate, string footerTemplate)
            : base(templateDirectory, headerTemplate, bodyTemplate, footerTemplate)
        {
        }

        public MailTemplate(string templateDirectory, string bodyTemplate)
            : base(templateDirectory, bodyTemplate)
        {
        }

        #region AppendDefaultParams

        public override void AppendDefaultParams()
        {
            // Base defaults are added first, then the company and site values.
            base.AppendDefaultParams();
            // The address parameters pass false as the third argument, as Name does in
            // AppendGreeting; the other parameters use the two-argument overload.
            base.AppendParam(CompanyAddressParam, Config<Core.Web.Constants.Constants>.Current.CompanyAddress, false);
            base.AppendParam(CompanyPlainTextAddressParam, Config<Core.Web.Constants.Constants>.Current.CompanyPlainTextAddress, false);
            base.AppendParam(CompanyNameParam, GlobalSettingsCollection.Instance.CompanyNameValue);
            base.AppendParam(CompanyUrlParam, Config<UrlConstants>.Current.BeldevoSiteUrl);
            base.AppendParam(SiteTitle, Config<EmailTemplatesUI>.Current.SiteTitle);
            base.AppendParam(AllRightsReserved, Config<EmailTemplatesUI>.Current.AllRightsReserved);
        }

        #endregion

        #region AppendFooter

        public void AppendGreeting(string name)
        {
            // Only the salutation word is localized; the name is taken unchanged from the caller.
            base.AppendParam(Dear, TemplatesUI.Dear);
            base.AppendParam(Name, name, false);
        }

        public void AppendSignature(string adminEmail, string siteUrl)
        {
            // Every label comes from the localized text; the admin email value is read from global
            // settings and the site URL from BaseApplication.ApplicationPath.
            base.AppendParam(KindRegards, TemplatesUI.KindRegards);
            base.AppendParam(SiteAdministrator, TemplatesUI.SiteAdministrator);
            base.AppendParam(Email, TemplatesUI.Email);
            base.AppendParam(AdminEmail, GlobalSettingsCollection.Instance.AdminEmailValue);
            base.AppendParam(Website, TemplatesUI.Website);
            base.AppendParam(SiteUrl, BaseApplication.ApplicationPath);
        }

        #endregion
    }
}
