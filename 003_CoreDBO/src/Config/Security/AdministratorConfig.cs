/*
 * Holds the display text for the administrator entity: labels for its own name fields and for
 * fields reached through its Account, plus titles for a details tab and a permissions tab. The
 * class attribute pairs it with XmlConfigProvider.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Security
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Security/AdministratorConfig.xml")]
	public class AdministratorConfig : norteNia.Core.Config.Constants.Config<AdministratorConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string DetailsTabTitle = "Details";
		public string PermissionsTabTitle = "Permissions";

		 public AdministratorConfig()
		 {
			 fieldStrings.Add("FirstName", "First Name");
			 fieldStrings.Add("LastName", "Last Name");
			 // Each Account.* key labels a property reached through the administrator's Account
			 // property.
			 fieldStrings.Add("Account.Login", "Login");
			 fieldStrings.Add("Account.Password", "Password");
			 fieldStrings.Add("Account.ConfirmPassword", "Confirm Password");
			 fieldStrings.Add("Account.Email", "Email");
			 // Both Account.AccountType and Account.AccountType.Name map to Role, so the object
			 // path and its name path get the same label.
			 fieldStrings.Add("Account.AccountType", "Role");
			 fieldStrings.Add("Account.LastLoginDate", "Last Login Date");
			 fieldStrings.Add("Name", "Name");
			 fieldStrings.Add("Account.AccountType.Name", "Role");
		}
    }
}
