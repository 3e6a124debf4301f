/*
 * XmlSerializer-mapped <security> element naming a permission service factory type.
 */
namespace norteNia.Core.Config.Xml
{
  using System.Xml.Serialization;

  [XmlRoot("security")]
  public class SecurityXmlNode
  {
    [XmlElement("permissionServiceFactory")]
    public TypeXmlNode PermissionServiceFactory;
  }
}
