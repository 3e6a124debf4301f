namespace norteNia.Core.Config.Sections
{   
    using norteNia.Core.Config.Xml;
    
    /// <summary>
    /// Class that represents 'Mail' configuration section.
    /// </summary>
    public sealed class MailConfiguration
    {
        /// <summary>
        /// SMTP server name.
        /// </summary>
        private readonly string smtpServer = string.Empty;
        
        /// <summary>
        /// SMTP server user.
        /// </summary>
        private readonly string smtpUser = string.Empty;
        
        /// <summary>
        /// SMTP server user password.
        /// </summary>
        private readonly string smtpPassword = string.Empty;
        
        /// <summary>
        /// Admin email address.
        /// </summary>
        private readonly string adminEmail = string.Empty;
        
        /// <summary>
        /// Admin name.
        /// </summary>
        private readonly string adminName = string.Empty;        
        
        /// <summary>
        /// Support email address.
        /// </summary>
        private readonly string supportEmail = string.Empty;
        
        /// <summary>
        /// Support email name.
        /// </summary>
        private readonly string supportName = string.Empty;
        
        /// <summary>
        /// Contact email address.
        /// </summary>
        private readonly string contactEmail = string.Empty;
        
        /// <summary>
        /// Contact email name.
        /// </summary>
        private readonly string contactName = string.Empty;        

        /// <summary>
        /// Initializes a new instance of the MailConfiguration class.
        /// </summary>
        /// <param name="mail">Xml node, holding with configuration information.</param>                
        public MailConfiguration(MailXmlNode mail)
        {
            // Any of these values may be null when the attribute is missing, despite the
            // string.Empty initializers, which this assignment overwrites.
            this.smtpServer = mail.SMTPServer;
            this.smtpUser = mail.SMTPUser;
            this.smtpPassword = mail.SMTPPassword;

            // AdminInfo, SupportInfo and ContactInfo must all be present. A missing one throws
            // NullReferenceException and aborts the whole configuration load.
            this.adminEmail = mail.AdminInfo.Email;
            this.adminName = mail.AdminInfo.RecipientName;

            this.supportEmail = mail.SupportInfo.Email;
            this.supportName = mail.SupportInfo.RecipientName;

            this.contactEmail = mail.ContactInfo.Email;
            this.contactName = mail.ContactInfo.RecipientName;
        }

        /// <summary>
        /// Gets SMTP server.
        /// </summary>
        public string SMTPServer
        {
            get { return this.smtpServer; }
        }

        /// <summary>
        /// Gets SMTP server user.
        /// </summary>
        public string SMTPUser
        {
            get { return this.smtpUser; }
        }

        /// <summary>
        /// Gets SMTP server password.
        /// </summary>
        public string SMTPPassword
        {
            get { return this.smtpPassword; }
        }
        
        /// <summary>
        /// Gets admin email.
        /// </summary>
        public string AdminEmail
        {
            get { return this.adminEmail; }
        }

        /// <summary>
        /// Gets admin name.
        /// </summary>
        public string AdminName
        {
            get { return this.adminName; }
        }

        /// <summary>
        /// Gets support email.
        /// </summary>
        public string SupportEmail
        {
            get { return this.supportEmail; }
        }

        /// <summary>
        /// Gets support name.
        /// </summary>
        public string SupportName
        {
            get { return this.supportName; }
        }

        /// <summary>
        /// Gets contact email.
        /// </summary>
        public string ContactEmail
        {
            get { return this.contactEmail; }
        }

        /// <summary>
        /// Gets contact name.
        /// </summary>
        public string ContactName
        {
            get { return this.contactName; }
        }
    }
}
