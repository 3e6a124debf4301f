namespace norteNia.Core.Config
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration; 
    using System.Xml;
    using System.Xml.Serialization; 

    using norteNia.Core.Config.Constants;
    using norteNia.Core.Config.Xml;
    using norteNia.Core.Config.Sections;
    
    /// <summary>
    /// Custom configuration section handler that implements <see cref="IConfigurationSectionHandler"/> interface.
    /// </summary>
    public class ConfigSectionHandler : IConfigurationSectionHandler
    {
        /// <summary>
        /// Dictionary that stores pair 'configuration node name' - 'configuration node handler'.
        /// </summary>
        private Dictionary<string, ConfigurationSectionHandler> configSectionsHandlers;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigSectionHandler"/> class. 
        /// </summary>
        public ConfigSectionHandler()
        {
            // If configuration node is unknown exception should be thrown 
            // (also it should if there is a configuration node but no section handler for it)
            this.configSectionsHandlers = new Dictionary<string, ConfigurationSectionHandler>();
            // Each registered name must be unique, because Dictionary.Add throws on a duplicate
            // key. Create looks names up in lower case, so a name holding capitals is never
            // matched.
            this.configSectionsHandlers.Add(Config<Core.Constants.CoreConstants>.Current.CustomConfigSectionName, CustomSectionHandler);
            this.configSectionsHandlers.Add(Config<Core.Constants.CoreConstants>.Current.DataBaseConfigSectionName, DatabaseSectionHandler);
            this.configSectionsHandlers.Add(Config<Core.Constants.CoreConstants>.Current.MailConfigSectionName, MailSectionHandler);
            this.configSectionsHandlers.Add(Config<Core.Constants.CoreConstants>.Current.WebConfigSectionName, WebSectionHandler);
            this.configSectionsHandlers.Add(Config<Core.Constants.CoreConstants>.Current.LocaleConfigSectionName, LocaleSectionHandler);
            this.configSectionsHandlers.Add(Config<Core.Constants.CoreConstants>.Current.SecurityConfigSectionName, SecuritySectionHandler);
        }
        
        /// <summary>
        /// 'Custom' section handler.
        /// </summary>
        /// <param name="node"> 'Custom' configuration node </param>
        /// <returns>Object that holds the configuration data.</returns>
        private object CustomSectionHandler(XmlNode node)
        {
            // A fresh CustomConfiguration is built on every call, so no items carry over from an
            // earlier parse of the section.
            CustomConfiguration custom = new CustomConfiguration();
            return custom.Deserialize(node);
        }

        /// <summary>
        /// 'Database' section handler.
        /// </summary>
        /// <param name="node"> 'Database' configuration node </param>
        /// <returns>Object that holds the configuration data.</returns>
        private object DatabaseSectionHandler(XmlNode node)
        {
            // Deserialize DatabaseConfiguration
            XmlSerializer serializer = new XmlSerializer(typeof(DatabaseXmlNode));
            // The node's root element must match the XmlRoot of DatabaseXmlNode ("database"), or
            // XmlSerializer throws InvalidOperationException.
            return serializer.Deserialize(new XmlNodeReader(node));
        }

        /// <summary>
        /// 'Mail' section handler.
        /// </summary>
        /// <param name="node"> 'Mail' configuration node </param>
        /// <returns>Object that holds the configuration data.</returns>
        private object MailSectionHandler(XmlNode node)
        {
            // Deserialize MailConfiguration
            XmlSerializer serializer = new XmlSerializer(typeof(MailXmlNode));
            // The result is the raw MailXmlNode. DefaultConfigReader wraps it in a
            // MailConfiguration later.
            return serializer.Deserialize(new XmlNodeReader(node));
        }

        /// <summary>
        /// 'Web' section handler.
        /// </summary>
        /// <param name="node"> 'Web' configuration node </param>
        /// <returns>Object that holds the configuration data.</returns>
        private object WebSectionHandler(XmlNode node)
        {
            // A new XmlSerializer is built on every call. Parsing happens once per configuration
            // load, so the cost is paid rarely.
            XmlSerializer serializer = new XmlSerializer(typeof(WebXmlNode));
            return serializer.Deserialize(new XmlNodeReader(node));
        }

        /// <summary>
        /// 'Locale' section handler.
        /// </summary>
        /// <param name="node"> 'Locale' configuration node </param>
        /// <returns>Object that holds the configuration data.</returns>
        private object LocaleSectionHandler(XmlNode node)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(LocaleXmlNode));
            return serializer.Deserialize(new XmlNodeReader(node));
        }
        
        /// <summary>
        /// 'Security' section handler.
        /// </summary>
        /// <param name="node"> 'Security' configuration node </param>
        /// <returns>Object that holds the configuration data.</returns>
        private object SecuritySectionHandler(XmlNode node)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SecurityXmlNode));
            return serializer.Deserialize(new XmlNodeReader(node));
        }

        /// <summary>
        /// Handles configuration section data and delegates it to the corresponding handler.
        /// </summary>
        /// <param name="parent">The container configuration object that is a parent for the current one.</param>
        /// <param name="configContext">Currently not used.</param>
        /// <param name="section">Configuration that should be parsed and handled.</param>
        /// <returns>Object that holds the configuration data.</returns>
        public object Create(object parent, object configContext, XmlNode section)
        {
            // Initialized HashTable with sections initial size 5
            Hashtable sections = new Hashtable(5); 
                        
            // Foreach child section
            string sectioName;
            // Only element children are handled; comments and other non-element nodes are
            // skipped.
            foreach (XmlNode node in section.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                // Names are lower-cased so that element case in the file does not matter. Because
                // Hashtable.Add throws on a duplicate key, two children with the same name
                // differing only in case make the section fail.
                sectioName = node.LocalName.ToLower();
                
                // If there is a handler for it
                if (this.configSectionsHandlers.ContainsKey(sectioName))    
                {
                    // Invoke it and add result to the resulting Hashtable
                    sections.Add(sectioName, this.configSectionsHandlers[sectioName].Invoke(node));
                }
                else
                {
                    // otherwise, throw exception
                    throw new ConfigurationException(string.Format("Unknown configuration section \"{0}\".", sectioName), node.LocalName);
                }                
            }
            
            // The Hashtable is keyed by lower-cased section name. DefaultConfigReader reads it
            // back with the registered names.
            return sections;
        }
    }
}
