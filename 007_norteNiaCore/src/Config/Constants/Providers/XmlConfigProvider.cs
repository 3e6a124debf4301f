namespace norteNia.Core.Config.Constants.Providers
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    using log4net.Core;
    using norteNia.Core.Helper;
    using norteNia.Core.Logging;
    
    /// <summary>
    /// Provides configuration data from XML file.
    /// </summary>
    public class XmlConfigProvider : IConfigProvider
    {
        /// <summary>
        /// The message of the exception that is thrown when a file is not found.
        /// </summary>
        private const string couldNotIFindFileTemplate = "Could not find file {0} for initializing ConstantCollection.";
        
        /// <summary>
        /// The path to the XML file
        /// </summary>
        private string configPath;
        
        /// <summary>
        /// Gets or sets the Xml config path
        /// </summary>
        public string ConfigPath
        {
            // Setting this path directly skips the "#{c}" culture substitution and server-path
            // mapping that the constructor applies.
            get { return this.configPath; }
            set { this.configPath = value; }
        }
        
        /// <summary>
        /// The last date when configuration was read
        /// </summary>
        private DateTime? lastReadDate = null;

        /// <summary>
        /// Maximum delay between subsequent reads
        /// </summary>
        private readonly TimeSpan maxReadDelay = new TimeSpan(0, 1, 0);

        /// <summary>
        /// Regular expression that matches #{c} pattern
        /// </summary>
        private readonly System.Text.RegularExpressions.Regex culturePattern = new System.Text.RegularExpressions.Regex("#{c}");        

        /// <summary>
        /// Initializes a new instance of the XmlConfigProvider class.
        /// </summary>
        /// <param name="configPath">Path to the file with the configuration data.</param>
        public XmlConfigProvider(string configPath)
        {
            // The path is resolved once, using the UI culture of the constructing thread. Later
            // culture changes do not move the file.
            this.configPath = this.GetConfigPath(configPath);
            if (!File.Exists(this.configPath))
            {
                // A missing file is only a warning, because the first refresh writes the defaults
                // to that path.
                Logger.LogFormat(Level.Warn, couldNotIFindFileTemplate, configPath);
            }
        }
        
        /// <summary>
        /// Refreshes given configuration information from the XML file
        /// </summary>
        /// <param name="inputConfig">Configuration object that should be refreshed</param>
        /// <returns>Configuration object that corresponds to given one</returns>
        public IConfig RefreshConfig(IConfig inputConfig)
        {
            // Rereads are throttled to at most once per maxReadDelay (1 minute), and after that
            // only if the file has changed since the last read.
            if (this.IsConfigObsolete())
            {
                // The runtime type of the input is serialized, so the XML root matches the
                // concrete config class.
                XmlSerializer configXmlSerializer = new XmlSerializer(inputConfig.GetType());
                IConfig result = this.ReadConfig(configXmlSerializer);                
                
                if (result != null)
                {
                    // The deserialized object has no provider of its own because Provider is
                    // XmlIgnore. It is given this provider so later refreshes keep working.
                    result.Provider = this;
                    // lastReadDate is set only on a successful read. After a failed read or a
                    // write of defaults, every later call retries the file.
                    this.lastReadDate = DateTime.Now;
                }
                else
                {
                    // A missing file is written with the current in-memory values, which act as
                    // the defaults. An unreadable file is left as it is.
                    if (!File.Exists(this.configPath))
                    {
                        this.WriteConfig(configXmlSerializer, inputConfig);
                    }
                    result = inputConfig;
                }

                return result;
            }

            return inputConfig;
        }
        
        /// <summary>
        /// Determines whether configuration should be read from the source again.
        /// </summary>
        /// <returns> True if configuration should be read from the source again, false otherwise. </returns>
        protected bool IsConfigObsolete()
        {
            // If less than maximum delay between subsequent reads happened, no need to reread configuration
            if (this.lastReadDate.HasValue && (DateTime.Now - this.lastReadDate.Value) < this.maxReadDelay)
            {
                // Example: a read at 10:00:00 suppresses any reread until 10:01:00, whatever
                // happens to the file.
                return false;
            }

            // if it's a first attempt to read configuration, file does not exist or configuration file was modified - config is obsolete
            if (this.lastReadDate.HasValue && File.Exists(this.configPath) && new FileInfo(this.configPath).LastWriteTime <= this.lastReadDate)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Loads configuration information from the set path if it exists
        /// </summary>
        /// <returns> Instance of the configuration class, if it exists and readable, null otherwise </returns>
        private IConfig ReadConfig(XmlSerializer serializer)
        {           
            IConfig result = null;
            if (File.Exists(this.configPath))
            {
                using (StreamReader reader = new StreamReader(File.OpenRead(this.configPath), System.Text.Encoding.UTF8))
                {
                    try
                    {
                        // Deserialization errors are caught and logged, so a corrupt file yields
                        // null. RefreshConfig then keeps the current in-memory values.
                        result = serializer.Deserialize(reader) as IConfig;
                        if (result != null)
                        {
                            // ConfigReaded fires on the newly deserialized instance, so only
                            // handlers added during deserialization or construction see it.
                            result.FireConfigReaded();
                        }
                    }
                    catch (Exception ex)
                    {                     
                        Logger.Log(Level.Error, ex.Message);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Stores configuration data in the XML file
        /// </summary>
        /// <param name="serializer">Serializer used for writing into the file</param>
        /// <param name="config">Configuration to store</param>
        private void WriteConfig(XmlSerializer serializer, IConfig config)
        {
            // GetDirectoryName returns empty for a bare file name, and Directory.CreateDirectory
            // would reject an empty path.
            string dir = Path.GetDirectoryName(this.configPath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }                                                
        
            // File.Create truncates the file before serialization starts. If serialization fails,
            // the file is left empty or partial and the error is only logged.
            using (StreamWriter writer = new StreamWriter(File.Create(this.configPath), System.Text.Encoding.UTF8))
            {
                try
                {
                    serializer.Serialize(writer, config);                                                       
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warn, ex.Message);
                }
            }    
        }
        
        /// <summary>
        /// Replaces the #{c} mask with current culture name.
        /// </summary>
        /// <param name="relatedPath">File path to the config file.</param>
        /// <returns>The File Path with the current culture name.</returns>
        private string GetConfigPath(string relatedPath)
        {
            // Processing localizable resources
            bool isMatch = this.culturePattern.IsMatch(relatedPath);
            if (isMatch)
            {
                // Example: "~/cfg/site#{c}.xml" with UI culture "de-DE" becomes
                // "~/cfg/site.de-DE.xml". Under the invariant culture the Name is empty, giving
                // "site..xml".
                relatedPath = this.culturePattern.Replace(relatedPath, "." + System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
            }

            UrlHelper urlHelper = new UrlHelper();
            // Mapping to a server path is left to UrlHelper.
            return urlHelper.ToServerPath(relatedPath);
        }
    }
}
