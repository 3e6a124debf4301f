/*
 * Gives XmlSerializer the XML shape of the database section. DatabaseConfiguration copies these
 * fields and resolves the three type nodes.
 */
namespace norteNia.Core.Config.Xml
{    
    using System.Xml.Serialization;
    
    [XmlRoot("database")]
    public class DatabaseXmlNode
    {
        [XmlAttribute("connectionString")]
        public string ConnectionString;

        /// <summary>
        /// An absent boolean attribute leaves the field false.
        /// </summary>
        [XmlAttribute("optimizeJoins")]
        public bool OptimizeJoins;

        [XmlAttribute("logPerfomance")]
        public bool LogPerfomance;

        [XmlElement("formatProvider")]
        public TypeXmlNode FormatProvider;

        [XmlElement("sqlAdapter")]
        public TypeXmlNode SqlAdapter;

        [XmlElement("databaseFactory")]
        public TypeXmlNode DatabaseFactory;
    }
}
