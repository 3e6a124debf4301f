/*
 * Maps an integer offset attribute; a missing attribute leaves it 0.
 */
namespace norteNia.Core.Config.Xml
{
  using System.Xml.Serialization;

  public class TimezoneXmlNode
  {
    [XmlAttribute("offset")]
    public int Offset;
  }
}
