/*
 * Holds the labels for the account type entity. It has the property map only and no tab or heading
 * fields, and the class attribute pairs it with XmlConfigProvider and an XML path.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Security
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Security/AccountTypeConfig.xml")]
	public class AccountTypeConfig : norteNia.Core.Config.Constants.Config<AccountTypeConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

		 public AccountTypeConfig()
		 {
			 fieldStrings.Add("Name", "Account Type Name");
			 // This dotted key reaches the Name of the account type's AuthorityLevel.
			 fieldStrings.Add("AuthorityLevel.Name", "Authority Level");
			 fieldStrings.Add("IsEditable", "Is Editable");
		}
    }
}
