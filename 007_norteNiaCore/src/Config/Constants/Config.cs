namespace norteNia.Core.Config.Constants
{
    using System;
    using System.Threading;
    using System.Xml.Serialization;

    using log4net.Core;

    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;
    using norteNia.Core.Logging;
    using norteNia.Core.Utilities;
    
    /// <summary>
    /// Generic base class for Config implementations.
    /// </summary>
    /// <typeparam name="TConfig">Type of the configuration class.</typeparam>
    public class Config<TConfig> : IConfig where TConfig : class, IConfig, new()
    {
        /// <summary>
        /// Incompatible type exception message.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private const string incompatibleConfigProvider = "Constant provider should implement interface norteNia.Core.Config.Constants.Providers.IConstantsProvider";

        /// <summary>
        /// Cannot initialize IFormatProvider exception message template.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private const string couldNotInitializeConfigProviderTemplate = "Could not initialize constants provider. Inner Exception - {0}";

        /// <summary>
        /// Instance of the Configuration class. 
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private static TConfig current = new TConfig();

        /// <summary>
        /// Thread synchronization helper object.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private static readonly object syncRoot = new object();

        /// <summary>
        /// Event that is fired when the configuration is read from the source.
        /// </summary>
        public event EventHandler ConfigReaded;

        /// <summary>
        /// Gets instance of the Config class (singleton pattern implementation).
        /// </summary>
        [XmlIgnore]
        public static TConfig Current
        {
            // Each read of Current takes the lock and asks the provider to refresh, so the cost is
            // paid on every access. Refreshing is rate-limited inside the provider.
            get
            {
                // A provider is required. If the constructor could not create one, Provider is
                // null and this line throws NullReferenceException.
                lock (syncRoot)
                {
                    // Refresh configuration info                 
                    Config<TConfig>.current = Config<TConfig>.current.Provider.RefreshConfig(Config<TConfig>.current) as TConfig;
                    // The object returned may be a new instance after a reread. Callers should not
                    // cache it if they want changes from the file.
                    return Config<TConfig>.current;
                }
            }
        }

        /// <summary>
        /// Constant collection provider.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private IConfigProvider provider;

        /// <summary>
        /// Gets or sets Constant collection provider.
        /// </summary>
        [XmlIgnore]
        public virtual IConfigProvider Provider
        {
            get { return this.provider; }
            set { this.provider = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Config{TConfig}"/> class. 
        /// </summary>        
        protected Config()
        {
            // Get attribute specifying ConfigProvider
            ConfigProviderAttribute attribute = AttributeUtility<ConfigProviderAttribute>.GetAttribute(this.GetType());
            // Without the attribute no provider is set, which leaves Current unusable for this
            // type.
            if (attribute != null)
            {
                // Failures are logged rather than thrown, so a misconfigured provider shows up
                // later as a null Provider.
                try
                {
                    // Create ConstantsProvider using information from the attribute
                    this.provider = Activator.CreateInstance(attribute.ProviderType, attribute.ProviderParams) as IConfigProvider;

                    // Should be of corresponding type
                    if (this.provider == null)
                    {
                        // Activator succeeded, but the created type does not implement
                        // IConfigProvider, so the "as" cast yields null.
                        Logger.Log(Level.Error, incompatibleConfigProvider);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogFormat(
                        Level.Warn,
                        couldNotInitializeConfigProviderTemplate,
                        ex.Message);
                }
            }
        }

        /// <summary>
        /// Wrapper for adding delegates to the event that occures when configuration is read.
        /// </summary>
        /// <param name="handler">Event handler to add.</param>
        public void AddConfigReadedHandler(EventHandler handler)
        {
            // Because the event is declared on the instance, handlers attach to one object. A
            // reread replaces Current with a new instance, and handlers on the old one stay there.
            ConfigReaded += handler;
        }

        /// <summary>
        /// Wrapper for removing delegates from the event that occures when configuration is read.
        /// </summary>
        /// <param name="handler">Event handler to remove.</param>
        public void RemoveConfigReadedHandler(EventHandler handler)
        {
            ConfigReaded -= handler;
        }

        /// <summary>
        /// Wrapper for firing the event that occures when configuration is read.
        /// </summary>
        public void FireConfigReaded()
        {
            // The null check and the invocation read the field separately. A handler removed on
            // another thread in between can cause a NullReferenceException.
            if (ConfigReaded != null)
            {
                ConfigReaded(this, EventArgs.Empty);
            }
        }
    }
}
