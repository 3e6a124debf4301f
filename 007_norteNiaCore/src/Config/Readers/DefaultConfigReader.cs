namespace norteNia.Core.Config.Readers
{
    using System.Configuration;
    using System.Collections;
    using System.Web;
    using System.Web.Configuration;

    using norteNia.Core.Config.Constants;
    using norteNia.Core.Config.Sections;
    using norteNia.Core.Config.Xml;
    
    using CoreConstants = norteNia.Core.Constants.CoreConstants;

    /// <summary>
    /// Default configuration file reader. 
    /// Actual config sections are stored as hashtable in the root configuration node.
    /// </summary>
    public class DefaultConfigReader : IApplicationConfigReader
    {
        /// <summary>
        /// Hashtable storing actual configuration information.
        /// </summary>
        private readonly Hashtable sections;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultConfigReader" /> class.
        /// </summary>
        public DefaultConfigReader()
        {             
            // Under ASP.NET, the web configuration hierarchy for the current request path is used.
            // Otherwise the application config file is used.
            if (HttpContext.Current != null)
            {
                // GetSection returns null when the root section is absent. Every Read method then
                // fails on the null Hashtable.
                this.sections = (Hashtable)WebConfigurationManager.GetSection(Config<CoreConstants>.Current.RootConfigSectionName);
            }
            else
            {
                this.sections = (Hashtable)ConfigurationManager.GetSection(Config<CoreConstants>.Current.RootConfigSectionName);
            }
        }
        
        /// <summary>
        /// Reads 'Custom' configuration section.
        /// </summary>
        /// <returns>The serialized 'Custom' configuration section.</returns>
        public CustomConfiguration ReadCustomConfig()
        {
            // The lookup key must be the same registered name that ConfigSectionHandler used. Keys
            // there are lower-cased, so a mixed-case name never matches.
            if (this.sections.ContainsKey(Config<CoreConstants>.Current.CustomConfigSectionName))
            {
                return this.sections[Config<CoreConstants>.Current.CustomConfigSectionName] as CustomConfiguration;
            }

            // A missing section yields null, not an empty configuration object.
            return null;
        }

        /// <summary>
        /// Reads 'Database' configuration section.
        /// </summary>
        /// <returns>The serialized 'Database' configuration section.</returns>
        public DatabaseConfiguration ReadDataConfig()
        {
            if (this.sections.ContainsKey(Config<CoreConstants>.Current.DataBaseConfigSectionName))
            {
                // The direct cast assumes ConfigSectionHandler stored a DatabaseXmlNode under this
                // key. Any other object throws InvalidCastException.
                DatabaseXmlNode databaseItem = (DatabaseXmlNode)this.sections[Config<CoreConstants>.Current.DataBaseConfigSectionName];
                // Type names are resolved here, and an unloadable type throws
                // ConfigurationException from this constructor.
                return new DatabaseConfiguration(databaseItem);
            }

            return null;
        }

        /// <summary>
        /// Reads 'Mail' configuration section.
        /// </summary>
        /// <returns>The serialized 'Mail' configuration section.</returns>
        public MailConfiguration ReadMailConfig()
        {
            if (this.sections.ContainsKey(Config<CoreConstants>.Current.MailConfigSectionName))
            {
                MailXmlNode mailItem = (MailXmlNode)this.sections[Config<CoreConstants>.Current.MailConfigSectionName];
                // The constructor reads AdminInfo, SupportInfo and ContactInfo without null
                // checks, so all three must be present in the XML.
                return new MailConfiguration(mailItem);
            }

            return null;
        }

        /// <summary>
        /// Reads 'Web' configuration section.
        /// </summary>
        /// <returns>The serialized 'Web' configuration section.</returns>
        public WebConfiguration ReadWebConfig()
        {
            if (this.sections.ContainsKey(Config<CoreConstants>.Current.WebConfigSectionName))
            {
                WebXmlNode webItem = (WebXmlNode)this.sections[Config<CoreConstants>.Current.WebConfigSectionName];
                return new WebConfiguration(webItem);
            }
            
            return null;
        }

        /// <summary>
        /// Reads 'Locale' configuration section.
        /// </summary>
        /// <returns>The serialized 'Locale' configuration section.</returns>
        public LocaleConfiguration ReadLocaleConfig()
        {
            if (this.sections.ContainsKey(Config<CoreConstants>.Current.LocaleConfigSectionName))
            {
                LocaleXmlNode locale = (LocaleXmlNode)this.sections[Config<CoreConstants>.Current.LocaleConfigSectionName];
                // The constructor needs both the timezone element and the Currency element, or it
                // throws NullReferenceException.
                return new LocaleConfiguration(locale);
            }
            
            return null;
        }

        /// <summary>
        /// Reads 'Security' configuration section.
        /// </summary>
        /// <returns>The serialized 'Security' configuration section.</returns>
        public SecurityConfiguration ReadSecurityConfig()
        {
            if (this.sections.ContainsKey(Config<CoreConstants>.Current.SecurityConfigSectionName))
            {
                SecurityXmlNode security = (SecurityXmlNode)this.sections[Config<CoreConstants>.Current.SecurityConfigSectionName];
                return new SecurityConfiguration(security);
            }
            
            return null;
        }
    }
}
