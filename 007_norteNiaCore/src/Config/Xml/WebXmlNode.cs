/*
 * XmlSerializer-mapped <web> element with a default-title attribute and an HTML preprocessor type
 * element.
 */
namespace norteNia.Core.Config.Xml
{
  using System.Xml.Serialization;

  [XmlRoot("web")]
  public class WebXmlNode
  {
    [XmlAttribute("defaultTitle")]
    public string DefaultPageTitle;

    [XmlElement("htmlPreprocessor")]
    public TypeXmlNode HtmlPreprocessor;
  }
}
