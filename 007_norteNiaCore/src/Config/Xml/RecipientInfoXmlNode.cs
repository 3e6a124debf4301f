/*
 * Maps the email and name attributes; a missing attribute leaves its field null.
 */
namespace norteNia.Core.Config.Xml
{
  using System.Xml.Serialization;

  public class RecipientInfoXmlNode
  {
    [XmlAttribute("email")]
    public string Email;
    
    [XmlAttribute("name")]
    public string RecipientName;
  }
}
