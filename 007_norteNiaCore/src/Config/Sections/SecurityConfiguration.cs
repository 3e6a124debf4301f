namespace norteNia.Core.Config.Sections
{
    using System;
    using norteNia.Core.Config.Xml;
    using norteNia.Core.Logging;

    /// <summary>
    /// Class that represents 'Security' configuration section.
    /// </summary>
    public class SecurityConfiguration
    {
        /// <summary>
        /// Type of the permission service factory.
        /// </summary>
        private readonly Type permissionServiceFactoryType;
        
        /// <summary>
        /// Gets the type of PermissionServiceFactory that is defined in the configuration
        /// </summary>
        public Type PermissionServiceFactoryType
        {
            get { return this.permissionServiceFactoryType; }
        }

        /// <summary>
        /// Initializes a new instance of the SecurityConfiguration class.
        /// </summary>
        /// <param name="node">Xml node, holding with configuration information.</param>                
        public SecurityConfiguration(SecurityXmlNode node)
        {
            if (node.PermissionServiceFactory != null)
            {
                try
                {
                    // An absent element leaves the type null. An unknown type name throws,
                    // because GetType is asked to throw on failure.
                    this.permissionServiceFactoryType = Type.GetType(node.PermissionServiceFactory.TypeName, true);
                }
                catch (Exception ex)
                {
                    Logger.Log(log4net.Core.Level.Warn, ex.Message);
                    // The original exception is logged, not chained. The ConfigurationException
                    // carries only the message and section path.
                    throw new ConfigurationException(string.Format("Could not load type \"{0}\".", node.PermissionServiceFactory.TypeName), "security/permissionServiceFactory");
                }
            }
        }
    }
}
