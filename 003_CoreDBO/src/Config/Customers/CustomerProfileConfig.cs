/*
 * Labels the fields of a customer profile by their bare names, without the CustomerProfile prefix
 * that CustomerConfig uses, and adds Email and Advertisement source captions as plain strings. The
 * constructor fills the table and FieldStrings returns it. The attribute names XmlConfigProvider
 * and CustomerProfileConfig.xml.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.Customers
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Customers/CustomerProfileConfig.xml")]
	public class CustomerProfileConfig : norteNia.Core.Config.Constants.Config<CustomerProfileConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string Email = "Email";
		public string AdvertisementSource = "Advertisement source";


        public CustomerProfileConfig()
		{
			fieldStrings.Add("Title", "Title");
			fieldStrings.Add("FirstName", "First Name");
			fieldStrings.Add("LastName", "Last Name");
			fieldStrings.Add("Postcode", "Postcode");
			fieldStrings.Add("Company", "Company");
			fieldStrings.Add("Address", "Address line 1");
			fieldStrings.Add("Address2", "Address line 2");
			fieldStrings.Add("Phone", "Phone");
			fieldStrings.Add("Mobile", "Mobile");
			fieldStrings.Add("Fax", "Fax");
			fieldStrings.Add("Website", "Website");
			fieldStrings.Add("Notes", "Notes");
			fieldStrings.Add("Currency", "Currency");
			// Town is keyed here by its Town.TownID path, while CustomerConfig keys it as
			// CustomerProfile.Town.
			fieldStrings.Add("Town.TownID", "Town");
		}
	}
}
