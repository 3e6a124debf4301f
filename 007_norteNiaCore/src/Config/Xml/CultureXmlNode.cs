/*
 * Maps an XML element's name attribute onto a public field.
 */
namespace norteNia.Core.Config.Xml
{
    using System.Xml.Serialization;
    
    public class CultureXmlNode
    {
        [XmlAttribute("name")]
        public string Name;
    }
}
