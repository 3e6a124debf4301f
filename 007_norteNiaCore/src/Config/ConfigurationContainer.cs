namespace norteNia.Core.Config
{
    using norteNia.Core.Config.Readers;
    using norteNia.Core.Config.Sections;
    
    /// <summary>
    /// Container for the configuration sections
    /// </summary>
    public class ConfigurationContainer
    {
        /// <summary>
        /// 'Custom' configuration section.
        /// </summary>
        private readonly CustomConfiguration custom;

        /// <summary>
        /// 'Database' configuration section.
        /// </summary>
        private readonly DatabaseConfiguration database;

        /// <summary>
        /// 'Mail' configuration section.
        /// </summary>
        private readonly MailConfiguration mail;

        /// <summary>
        /// 'Web' configuration section.
        /// </summary>
        private readonly WebConfiguration web;

        /// <summary>
        /// 'Locale' configuration section.
        /// </summary>
        private readonly LocaleConfiguration locale;

        /// <summary>
        /// 'Security' configuration section.
        /// </summary>
        private readonly SecurityConfiguration security;

        /// <summary>
        /// ConfigurationContainer instance implementing singleton pattern.
        /// </summary>
        private static ConfigurationContainer current;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationContainer"/> class.
        /// </summary>
        /// <param name="custom"><see cref="CustomConfiguration"/> section.</param>
        /// <param name="database"><see cref="DatabaseConfiguration"/> section.</param>
        /// <param name="mail"><see cref="MailConfiguration"/> section.</param>
        /// <param name="web"><see cref="WebConfiguration"/> section.</param>
        /// <param name="locale"><see cref="LocaleConfiguration"/> section.</param>
        /// <param name="security"><see cref="SecurityConfiguration"/> section.</param>
        public ConfigurationContainer(
            CustomConfiguration custom,
            DatabaseConfiguration database,
            MailConfiguration mail,
            WebConfiguration web,
            LocaleConfiguration locale,
            SecurityConfiguration security)
        {
            // Any section may be null when the configuration file does not contain it. Callers
            // must check before use.
            this.custom = custom;
            this.database = database;
            this.mail = mail;
            this.web = web;
            this.locale = locale;
            this.security = security;
        }

        /// <summary>
        /// Gets 'Custom' configuration section.
        /// </summary>
        public CustomConfiguration Custom
        {
            get { return this.custom; }
        }

        /// <summary>
        /// Gets 'Database' configuration section.
        /// </summary>
        public DatabaseConfiguration Database
        {
            get { return this.database; }
        }

        /// <summary>
        /// Gets 'Mail' configuration section.
        /// </summary>
        public MailConfiguration Mail
        {
            get { return this.mail; }
        }

        /// <summary>
        /// Gets 'Web' configuration section.
        /// </summary>
        public WebConfiguration Web
        {
            get { return this.web; }
        }

        /// <summary>
        /// Gets 'Security' configuration section.
        /// </summary>
        public SecurityConfiguration Security
        {
            get { return this.security; }
        }

        /// <summary>
        /// Gets the instance of the ConfigurationContainer class. Implements singleton pattern.
        /// </summary>
        public static ConfigurationContainer Current
        {
            // This lazy check is not locked, so two threads arriving first can each build a
            // container. The last assignment wins.
            get
            {
                if (current == null)
                {
                    // Reading the configuration file happens only on first access. After that the
                    // cached instance is returned and later file edits are not picked up.
                    current = Read(new DefaultConfigReader());
                }
                return current;
            }
        }

        /// <summary>
        /// Gets 'Locale' configuration section.
        /// </summary>
        public LocaleConfiguration Locale
        {
            get { return this.locale; }
        }
        
        /// <summary>
        /// Creates instance of the ConfigurationContainer class using the given <see cref="IApplicationConfigReader"/>.
        /// </summary>
        /// <param name="reader"> Configuration file reader. </param>
        /// <returns>instance of the ConfigurationContainer class.</returns>
        public static ConfigurationContainer Read(IApplicationConfigReader reader)
        {
            // The reader methods are called in argument order: custom, database, mail, web,
            // locale, security. An exception in any one of them aborts the whole container.
            return new ConfigurationContainer(
                reader.ReadCustomConfig(),
                reader.ReadDataConfig(),
                reader.ReadMailConfig(),
                reader.ReadWebConfig(),
                reader.ReadLocaleConfig(),
                reader.ReadSecurityConfig());
        }
    }
}
