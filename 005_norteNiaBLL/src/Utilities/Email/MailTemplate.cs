using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Web;
using norteNia.BLL.Web;
using norteNia.Core.Logging;

namespace norteNia.BLL.Utilities.Email
{
    /// <summary>
    /// An e-mail built from template files (optional header, body, optional footer) read from a
    /// directory under the application root. A placeholder is the parameter name between '#'
    /// characters, e.g. #CompanyName#; AppendParam supplies its value.
    /// </summary>
    public class MailTemplate
    {
        private const string placeholderTemplate = "#{0}#";

        /// <summary>
        /// Parameter "ApplicationPath" added by AppendDefaultParams.
        /// </summary>
        public const string ApplicationPathParam = "ApplicationPath";

        private readonly string template;
        private readonly Dictionary<string, EmailParam> parameters = new Dictionary<string, EmailParam>();

        public string From { get; set; }
        public string FromEmail { get; set; }
        public string To { get; set; }
        public string ToEmail { get; set; }
        public string Subject { get; set; }

        /// <summary>
        /// SMTP server; by default the one of the mail section of the configuration. When empty,
        /// the system.net/mailSettings of web.config are used.
        /// </summary>
        public virtual string SmtpHost
        {
            get { return BaseApplication.Config != null ? BaseApplication.Config.Mail.SMTPServer : null; }
        }

        public virtual string SmtpUser
        {
            get { return BaseApplication.Config != null ? BaseApplication.Config.Mail.SMTPUser : null; }
        }

        public virtual string SmtpPassword
        {
            get { return BaseApplication.Config != null ? BaseApplication.Config.Mail.SMTPPassword : null; }
        }

        /// <summary>
        /// The template text with every appended parameter put in its placeholders.
        /// </summary>
        public string Body
        {
            get
            {
                StringBuilder body = new StringBuilder(template);
                foreach (EmailParam param in parameters.Values)
                {
                    body.Replace(string.Format(placeholderTemplate, param.Name), string.Format(param.ValueFormat, param.Value));
                }
                return body.ToString();
            }
        }

        public MailTemplate(string templateDirectory, string bodyTemplate)
            : this(templateDirectory, null, bodyTemplate, null)
        {
        }

        public MailTemplate(string templateDirectory, string headerTemplate, string bodyTemplate, string footerTemplate)
        {
            string directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, templateDirectory.Replace('\\', '/'));
            StringBuilder text = new StringBuilder();
            foreach (string file in new[] { headerTemplate, bodyTemplate, footerTemplate })
            {
                if (!string.IsNullOrEmpty(file))
                {
                    text.Append(File.ReadAllText(Path.Combine(directory, file)));
                }
            }
            template = text.ToString();
        }

        /// <summary>
        /// Appends the parameters every mail can use.
        /// </summary>
        public virtual void AppendDefaultParams()
        {
            if (HttpContext.Current != null)
            {
                AppendParam(ApplicationPathParam, BaseApplication.ApplicationPath, false);
            }
        }

        /// <summary>
        /// Appends a parameter whose value is HTML-encoded.
        /// </summary>
        public void AppendParam(string name, string value)
        {
            AppendParam(name, value, true);
        }

        /// <summary>
        /// Appends a parameter; a later parameter of the same name replaces the earlier one.
        /// </summary>
        /// <param name="encode">false for values that are already HTML.</param>
        public void AppendParam(string name, string value, bool encode)
        {
            parameters[name] = new EmailParam(name, encode ? HttpUtility.HtmlEncode(value) : value);
        }

        /// <summary>
        /// Sends the mail as HTML. Failures are logged and give false.
        /// </summary>
        public virtual bool Send()
        {
            try
            {
                using (MailMessage message = new MailMessage(new MailAddress(FromEmail, From), new MailAddress(ToEmail, To)))
                {
                    message.Subject = Subject;
                    message.Body = Body;
                    message.IsBodyHtml = true;
                    message.BodyEncoding = Encoding.UTF8;

                    SmtpClient client = string.IsNullOrEmpty(SmtpHost) ? new SmtpClient() : new SmtpClient(SmtpHost);
                    if (!string.IsNullOrEmpty(SmtpUser))
                    {
                        client.Credentials = new NetworkCredential(SmtpUser, SmtpPassword);
                    }
                    client.Send(message);
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.LogException(e, string.Format("Could not send the mail \"{0}\" to {1}.", Subject, ToEmail));
                return false;
            }
        }
    }
}
