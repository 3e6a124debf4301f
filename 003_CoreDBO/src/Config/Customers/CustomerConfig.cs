/*
 * Collects the text for customer screens: tab titles, block headings for the personal, delivery,
 * billing and subscription sections, view, new and edit captions, and a table of field labels.
 * Table keys are either plain names or dotted paths through Account and CustomerProfile, and the
 * constructor fills the table once. FieldStrings returns that table. The attribute names
 * XmlConfigProvider with a CustomerConfig.xml path.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.Customers
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Customers/CustomerConfig.xml")]
	public class CustomerConfig : norteNia.Core.Config.Constants.Config<CustomerConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        /// <summary>
        /// Gives out the same dictionary that the public fieldStrings field holds.
        /// </summary>
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string DetailsTabTitle = "Details";
		public string DiscountCodesTabTitle = "Discount Codes";
		public string PermissionsTabTitle = "Permissions";
		public string CustomerAttributsTabTitle = "Customer Attributes";
		public string PersonalDetailsBlock = "Your personal details";
		public string DeliveryAddressBlock = "Your delivery address";
		public string BillingAddressBlock = "Your billing address";
		public string SubscriptionsBlock = "Your subscriptions";
		public string ViewCustomer = "View customer";
		public string NewCustomer = "New customer";
		public string EditCustomer = "Edit customer";


        public CustomerConfig()
		{
			fieldStrings.Add("IsSubscriber", "This User Is a Subscriber");
			fieldStrings.Add("Balance", "Balance");
			fieldStrings.Add("HasAccount", "Credit Account Enabled");
			fieldStrings.Add("Account.AccountID", "Account Number");
			fieldStrings.Add("Account.Login", "Login");
			fieldStrings.Add("Account.Password", "Password");
			fieldStrings.Add("Account.ConfirmPassword", "Confirm Password");
			fieldStrings.Add("Account.Email", "Email");
			// Account.AccountType and Account.AccountType.Name are both labelled 'Role', so either
			// key gives the same text.
			fieldStrings.Add("Account.AccountType", "Role");
			fieldStrings.Add("Account.AccountType.Name", "Role");
			fieldStrings.Add("CustomerProfile.Title", "Title");
			fieldStrings.Add("CustomerProfile.FirstName", "First Name");
			fieldStrings.Add("CustomerProfile.LastName", "Last Name");
			fieldStrings.Add("CustomerProfile.Postcode", "Postcode");
			fieldStrings.Add("CustomerProfile.Company", "Company");
			fieldStrings.Add("CustomerProfile.Address", "Address line 1");
			fieldStrings.Add("CustomerProfile.Address2", "Address line 2");
			fieldStrings.Add("CustomerProfile.Phone", "Phone");
			fieldStrings.Add("CustomerProfile.Mobile", "Mobile");
			fieldStrings.Add("CustomerProfile.Fax", "Fax");
			fieldStrings.Add("CustomerProfile.Website", "Website");
			fieldStrings.Add("AdvertisementSource", "Advertisement source");
			fieldStrings.Add("Account.LastLoginDate", "Last Log In Date");
			fieldStrings.Add("CustomerProfile.Notes", "Notes");
			fieldStrings.Add("CustomerProfile.Currency", "Currency");
			// FullName and Name under CustomerProfile are separate keys that both read 'Name'.
			fieldStrings.Add("CustomerProfile.FullName", "Name");
			fieldStrings.Add("CustomerProfile.FullAddress", "Address");
			fieldStrings.Add("CustomerProfile.Name", "Name");
			fieldStrings.Add("CustomerProfile.Town", "Town");
			// The Town path nests three levels deep, and CustomerProfile.Town.County.Country is
			// its own key, separate from the shorter Town and County entries.
			fieldStrings.Add("CustomerProfile.Town.County", "County");
			fieldStrings.Add("CustomerProfile.Town.County.Country", "Country");
		}
	}
}
