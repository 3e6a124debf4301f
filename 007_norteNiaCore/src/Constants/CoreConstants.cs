/*
 * Holds configuration section names as public fields with default values, and the attribute pairs
 * the class with an XML provider and a file path. The mail, web, locale and security defaults
 * match the XmlRoot names on the matching node classes.
 */
namespace norteNia.Core.Constants
{
  using norteNia.Core.Config.Attributes;
  using norteNia.Core.Config.Constants;
  using norteNia.Core.Config.Constants.Providers;

  [ConfigProvider(typeof(XmlConfigProvider), "Config/Core/CoreConstants.xml")]
  public class CoreConstants : Config<CoreConstants>
  {
    public string RootConfigSectionName = "norteNia";

    public string CustomConfigSectionName = "custom";

    public string DataBaseConfigSectionName = "database";

    public string MailConfigSectionName = "mail";

    public string WebConfigSectionName = "web";

    public string LocaleConfigSectionName = "locale";

    public string SecurityConfigSectionName = "security";
  }
}
