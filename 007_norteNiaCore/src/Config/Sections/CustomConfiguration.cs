namespace norteNia.Core.Config.Sections
{
    using System;
    using System.Collections;
    using System.Xml;
    
    /// <summary>
    /// Class that represents 'Custom' configuration section.
    /// </summary>
    public sealed class CustomConfiguration
    {
        /// <summary>
        /// Hashtable that stores values and keys of custom configuration data.
        /// </summary>
        private Hashtable items;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomConfiguration"/> class.
        /// </summary>
        public CustomConfiguration()
        {
        }

        /// <summary>
        /// Gets custom data by key
        /// </summary>
        /// <param name="key">Key corresponding to expected data.</param>
        /// <returns>Data corresponding to specified key.</returns>
        public string this[string key]
        {
            get
            {
                if (this.items == null)
                {
                    return string.Empty;
                }
                // Missing keys throw NullReferenceException, because the Hashtable returns null
                // and ToString is then called on it. Use Contains first.
                return this.items[key.ToLower()].ToString();
            }
        }

        /// <summary>
        /// Determines whether configuration store contains specified key.
        /// </summary>
        /// <param name="key"> Specified key. </param>
        /// <returns> True if configuration store contains specified key, false otherwise. </returns>
        public bool Contains(string key)
        {
            if (this.items == null)
            {
                return false;
            }
            // Keys are compared in lower case, matching how Deserialize stores them.
            return this.items.Contains(key.ToLower());
        }        

        /// <summary>
        /// Extracts all the configuration data from the xml node.
        /// </summary>
        /// <param name="customNode">Xml node of the configuration file corresponding to the 'Custom' section.</param>
        /// <returns>Instance of the CustomConfiguration class.</returns>
        internal CustomConfiguration Deserialize(XmlNode customNode)
        {
            // Allocate memory for the table holding configuration data
            this.items = new Hashtable(customNode.ChildNodes.Count);

            // Foreach child node fill corresponding value in configuration data table
            foreach (XmlNode item in customNode.ChildNodes)
            {
                if (item.NodeType == XmlNodeType.Comment)
                {
                    continue;
                }
                // An element with one text child is accepted. An element with a single child
                // element is also let through, and its InnerText is stored.
                if (item.ChildNodes.Count > 1)
                {
                    throw new ConfigurationException("Child nodes are not supported.", "Custom");
                }

                // Element names differing only in case collide here, and Hashtable.Add throws
                // ArgumentException.
                this.items.Add(item.LocalName.ToLower(), item.InnerText);
            }

            // Comment nodes under the section are also enumerated, and each is skipped.
            return this;
        } 
    }
}
