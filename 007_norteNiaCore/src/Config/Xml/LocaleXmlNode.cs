/*
 * XmlSerializer-mapped <locale> element holding timezone, format-provider type and currency child
 * elements.
 */
namespace norteNia.Core.Config.Xml
{
  using System.Xml.Serialization;

  [XmlRoot("locale")]
  public class LocaleXmlNode
  {
    [XmlElement("timezone")]
    public TimezoneXmlNode timezone;

    [XmlElement("formatProvider")]
    public TypeXmlNode FormatProvider;

    [XmlElement("currency")]
    public CurrencyXmlNode Currency;
  }
}
