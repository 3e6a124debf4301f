/*
 * XmlSerializer-mapped <mail> element. The SMTP server, user and password come from attributes,
 * and each of three child elements gives one recipient's email and name.
 */
namespace norteNia.Core.Config.Xml
{
  using System.Xml.Serialization;

  [XmlRoot("mail")]
  public class MailXmlNode
  {
    [XmlAttribute("server")]
    public string SMTPServer;

    [XmlAttribute("user")]
    public string SMTPUser;

    [XmlAttribute("password")]
    public string SMTPPassword;

    [XmlElement("adminInfo")]
    public RecipientInfoXmlNode AdminInfo;

    [XmlElement("supportInfo")]
    public RecipientInfoXmlNode SupportInfo;

    [XmlElement("contactInfo")]
    public RecipientInfoXmlNode ContactInfo;
  }
}
