namespace norteNia.Core.Config.Xml
{
  using System.Xml.Serialization;

  /// <summary>
  /// Holds the code of the default currency; null when the attribute is absent.
  /// </summary>
  public class CurrencyXmlNode
  {
    [XmlAttribute("default")]
    public string DefaultCurrencyCode;
  }
}
