namespace norteNia.Core.Config
{
    using System.Xml;

    /// <summary>
    /// Turns one child node of the configuration section into its configuration object.
    /// </summary>
    public delegate object ConfigurationSectionHandler(XmlNode node);
}
