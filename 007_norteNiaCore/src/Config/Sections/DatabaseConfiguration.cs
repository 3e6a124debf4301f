namespace norteNia.Core.Config.Sections
{
    using System; 
   
    using norteNia.Core.Config.Xml;
    using norteNia.Core.Logging;
    
    /// <summary>
    /// Class which represents 'Database' configuration section.
    /// </summary>
    public class DatabaseConfiguration
    {
        /// <summary>
        /// Connection string.
        /// </summary>
        private readonly string connectionString = string.Empty;

        /// <summary>
        /// True if perfomance should be logged false otherwise.
        /// </summary>
        private readonly bool logPerfomance = false;

        /// <summary>
        /// True if joins should be optimized, false otherwise.
        /// </summary>
        private readonly bool optimizeJoins = false;
                                                    
        /// <summary>
        /// Format provider type.
        /// </summary>
        private Type formatProviderType;

        /// <summary>
        /// SQL adapter type.
        /// </summary>
        private Type sqlAdapterType;

        /// <summary>
        /// Database factory type.
        /// </summary>
        private Type databaseFactoryType;
                
        /// <summary>
        /// Initializes a new instance of the DatabaseConfiguration class.
        /// </summary>
        /// <param name="database"> The configuration database node. </param>
        public DatabaseConfiguration(DatabaseXmlNode database)
        {                                                                               
            // Missing attributes give a null connection string. XmlSerializer defaults the
            // booleans to false.
            this.connectionString = database.ConnectionString;
            
            this.logPerfomance = database.LogPerfomance;
            
            this.optimizeJoins = database.OptimizeJoins;
            
            // Resolve types defined in the xml config
            if (database.FormatProvider != null)
            {
                try
                {
                    // Type.GetType(string, true) throws for an unknown type rather than returning
                    // null. The catch fires for unknown types, malformed names or load failures.
                    this.FormatProviderType = Type.GetType(database.FormatProvider.TypeName, true);                
                }
                catch (Exception ex)
                {
                    Logger.Log(log4net.Core.Level.Warn, ex.Message);
                    // The section path given matches the element layout of DatabaseXmlNode, so the
                    // message points to the offending element.
                    throw new ConfigurationException(string.Format("Could not load type \"{0}\".", database.FormatProvider.TypeName), "database/formatProvider");
                }
            }
            
            if (database.SqlAdapter != null)
            {
                try
                {
                    // The setter is public, so a caller can replace a resolved type after
                    // construction.
                    this.SqlAdapterType = Type.GetType(database.SqlAdapter.TypeName, true);    
                }
                catch (Exception ex)
                {
                    Logger.Log(log4net.Core.Level.Warn, ex.Message);
                    throw new ConfigurationException(string.Format("Could not load type \"{0}\".", database.SqlAdapter.TypeName), "database/sqlAdapter");
                }                
            }

            if (database.DatabaseFactory != null)
            {
                try
                {
                    // With no element present, the type stays null. Callers must handle the
                    // default being absent.
                    this.DatabaseFactoryType = Type.GetType(database.DatabaseFactory.TypeName, true);
                }
                catch (Exception ex)
                {
                    Logger.Log(log4net.Core.Level.Warn, ex.Message);
                    throw new ConfigurationException(string.Format("Could not load type \"{0}\".", database.DatabaseFactory.TypeName), "database/databaseFactory");
                }                
            }
        }
        
        /// <summary>
        /// Gets the connection string.
        /// </summary>
        public string ConnectionString
        {
            get { return this.connectionString; }
        }
        
        /// <summary>
        /// True if perfomance should be logged false otherwise.
        /// </summary>        
        public bool LogPerfomance 
        {
            get { return this.logPerfomance; } 
        }
                
        /// <summary>
        /// True if joins should be optimized, false otherwise.
        /// </summary>
        public bool OptimizeJoins 
        {
            get { return this.optimizeJoins; }
        }

        /// <summary>
        /// Gets or sets format provider type.
        /// </summary>
        public Type FormatProviderType
        {
            get { return this.formatProviderType; }
            set { this.formatProviderType = value; }
        }

        /// <summary>
        /// Gets or sets SQL adapter type.
        /// </summary>
        public Type SqlAdapterType
        {
            get { return this.sqlAdapterType; }
            set { this.sqlAdapterType = value; }
        }
        
        /// <summary>
        /// Gets or sets database factory type.
        /// </summary>
        public Type DatabaseFactoryType
        {
            get { return this.databaseFactoryType; }
            set { this.databaseFactoryType = value; }
        }
    }
}
