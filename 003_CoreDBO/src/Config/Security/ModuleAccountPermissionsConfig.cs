/*
 * Holds the labels for per-account module permissions: the module's name and status, the
 * permission level, and the login and type of the related account, plus an account permissions tab
 * title. The class attribute pairs it with XmlConfigProvider.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Security
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Security/ModuleAccountPermissionsConfig.xml")]
	public class ModuleAccountPermissionsConfig : norteNia.Core.Config.Constants.Config<ModuleAccountPermissionsConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

		public string AccountPermissionsTabTitle = "Account Permissions";

		public ModuleAccountPermissionsConfig()
		{
			// ModuleName is labelled Name and ModuleEnabled is labelled Status, so the labels
			// differ from the keys.
			fieldStrings.Add("ModuleName", "Name");
			fieldStrings.Add("ModuleEnabled", "Status");
			fieldStrings.Add("PermissionType.Name", "Permission Level");
			// These keys reach the login and the account type name through the Account property.
			fieldStrings.Add("Account.Login", "Login");
			fieldStrings.Add("Account.AccountType.Name", "Account Type");
		}
    }
}
