/*
 * Holds the labels for per-account-type module permissions: the module's name and status, the
 * permission level, and the account type's name and authority level, plus a role permissions tab
 * title. The class attribute pairs it with XmlConfigProvider.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Security
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Security/ModuleAccountTypePermissionsConfig.xml")]
	public class ModuleAccountTypePermissionsConfig : norteNia.Core.Config.Constants.Config<ModuleAccountTypePermissionsConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

		public string RolePermissionsTabTitle = "Role Permissions";

		public ModuleAccountTypePermissionsConfig()
		{
			fieldStrings.Add("ModuleName", "Name");
			fieldStrings.Add("ModuleEnabled", "Status");
			fieldStrings.Add("PermissionType.Name", "Permission Level");
			// Both this key and ModuleName map to the label Name, so the module column and the
			// account type column share the same text.
			fieldStrings.Add("AccountType.Name", "Name");
			fieldStrings.Add("AccountType.AuthorityLevel.Name", "Authority Level");
		}
    }
}
