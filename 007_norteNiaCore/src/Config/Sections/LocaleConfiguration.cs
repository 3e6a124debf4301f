namespace norteNia.Core.Config.Sections
{
    using System;
    using norteNia.Core.Config.Xml;
    using norteNia.Core.Logging;

    /// <summary>
    /// Class that represents 'Locale' configuration section.
    /// </summary>
    public class LocaleConfiguration
    {
        /// <summary>
        /// Time zone of the location
        /// </summary>
        public int Timezone { get; set; }
        
        /// <summary>
        /// Type of the format provider
        /// </summary>
        private readonly Type formatProviderType;

        /// <summary>
        /// Gets type of the format provider
        /// </summary>
        public Type FormatProviderType
        {
            get { return this.formatProviderType; }
        }
        
        /// <summary>
        /// Code of the default currency
        /// </summary>
        public string DefaultCurrencyCode { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocaleConfiguration"/> class.
        /// </summary>
        /// <param name="localeNode">Xml node corresponding to configuration section</param>
        public LocaleConfiguration(LocaleXmlNode localeNode)
        {
            // localeNode.timezone must be present, or NullReferenceException is thrown here before
            // any type resolution.
            this.Timezone = localeNode.timezone.Offset;
            this.DefaultCurrencyCode = localeNode.Currency.DefaultCurrencyCode;

            // Load FormatProvider type
            if (localeNode.FormatProvider != null)
            {
                try
                {
                    // A type that cannot be found raises an exception, so it reaches the catch
                    // together with load errors.
                    this.formatProviderType = Type.GetType(localeNode.FormatProvider.TypeName, true);
                }
                catch (Exception ex)
                {
                    Logger.Log(log4net.Core.Level.Warn, ex.Message);
                    // The section path reported is "locale/culture/formatProvider".
                    throw new ConfigurationException(string.Format("Could not load type \"{0}\".", localeNode.FormatProvider.TypeName), "locale/culture/formatProvider");
                }
            }
        }
    }
}
