/*
 * Holds the string from a type attribute; the locale, security and web nodes reuse it.
 */
namespace norteNia.Core.Config.Xml
{
  using System.Xml.Serialization;

  public class TypeXmlNode
  {
    [XmlAttribute("type")]
    public string TypeName;
  }
}
