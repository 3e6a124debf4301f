/*
 * Holds role ID numbers as a config class bound to an XML provider, with field initializers of 1,
 * 2 and 3.
 */
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Entity.Security.Config
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/Roles.xml")]
    public class Roles : Config<Roles>
    {
        public int GlobalAdministrator = 1; 
        public int Administrator = 2;
        public int Customer = 3;            
    }
}
