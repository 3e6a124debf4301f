namespace norteNia.Core.Config.Sections
{
    using System;
    
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Config.Xml;
    using norteNia.Core.Logging;

    using CoreConstants = norteNia.Core.Constants.CoreConstants;

    /// <summary>
    /// Class that represents 'Web' configuration section.
    /// </summary>
    public sealed class WebConfiguration
    {
        /// <summary>
        /// Default page title.
        /// </summary>
        private readonly string defaultPageTitle = string.Empty;

        /// <summary>
        /// Type of the HTML preprocessor
        /// </summary>
        private readonly Type htmlPreprocessorType;

        /// <summary>
        /// Initializes a new instance of the WebConfiguration class.
        /// </summary>
        /// <param name="node">Xml node, holding with configuration information.</param>                
        public WebConfiguration(WebXmlNode node)
        {
            // DefaultPageTitle may become null when the XML omits it, overriding the string.Empty
            // initializer.
            this.defaultPageTitle = node.DefaultPageTitle;
            
            if (node.HtmlPreprocessor != null)
            {
                try
                {
                    // An unresolvable name raises an exception, reported below as a configuration
                    // error.
                    this.htmlPreprocessorType = Type.GetType(node.HtmlPreprocessor.TypeName, true);
                }
                catch (Exception ex)
                {
                    Logger.Log(log4net.Core.Level.Warn, ex.Message);
                    throw new ConfigurationException(string.Format("Could not load type \"{0}\".", node.HtmlPreprocessor.TypeName), "web/htmlPreprocessor");
                }
            }
        }

        /// <summary>
        /// Gets default page title.
        /// </summary>
        public string DefaultPageTitle
        {
            get { return this.defaultPageTitle; }
        }

        /// <summary>
        /// Gets type of the HTML preprocessor
        /// </summary>
        public Type HtmlPreprocessorType
        {
            get { return this.htmlPreprocessorType; }
        }
    }
}
