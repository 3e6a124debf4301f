/*
 * Holds captions for advertisement source screens: three plain strings, including a 'None'
 * caption, and a table of field labels that the constructor fills and FieldStrings returns. The
 * attribute points XmlConfigProvider at AdvertisementSourceConfig.xml.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.Customers
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Customers/AdvertisementSourceConfig.xml")]
    public class AdvertisementSourceConfig : norteNia.Core.Config.Constants.Config<AdvertisementSourceConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
        public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string RegistrationDate = "Registration Date";
		public string None = "None";
		public string DetailsTabTitle = "Details";


        public AdvertisementSourceConfig()
		{
			fieldStrings.Add("Title", "Title");
			// The Count key is shown as 'Registered members', so the label text does not repeat
			// the key.
			fieldStrings.Add("Count", "Registered members");
			fieldStrings.Add("IsDeleted", "Is Deleted");
		}
	}
}
