namespace norteNia.Core.Config
{
    using System.Collections.Specialized;
    using System.Configuration;

    /// <summary>
    /// Reads the configuration file of the running application (web.config under ASP.NET).
    /// </summary>
    public class DefaultConfigurationManager : IConfigurationManager
    {
        public NameValueCollection AppSettings
        {
            get { return ConfigurationManager.AppSettings; }
        }
    }
}
