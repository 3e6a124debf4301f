/*
 * Maps the optimizeHtml and ViewStateToSession attributes to booleans; a missing attribute leaves
 * its field false.
 */
namespace norteNia.Core.Config.Xml
{
  using System.Xml.Serialization;

  public class OptimizationXmlNode
  {
    [XmlAttribute("optimizeHtml")]
    public bool OptimizeHtml;

    [XmlAttribute("ViewStateToSession")]
    public bool ViewStateToSession;
  }
}
