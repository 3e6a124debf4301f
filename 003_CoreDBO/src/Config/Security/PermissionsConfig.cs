/*
 * Holds a single label, for the login page URL setting. The class attribute pairs it with
 * XmlConfigProvider and an XML path.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Security
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Security/PermissionsConfig.xml")]
	public class PermissionsConfig : norteNia.Core.Config.Constants.Config<PermissionsConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

		 public PermissionsConfig()
		 {
			 // The label expands LoginUrl to Login Page Url.
			 fieldStrings.Add("LoginUrl", "Login Page Url");
		}
    }
}
