/*
 * Holds the display text for addresses: tab and default-choice labels, lower-case words for the
 * delivery and billing address types, and a dictionary of field labels. The dictionary covers the
 * address lines, the postcode, the related town, county and country by dotted path, and flat name
 * keys that repeat those three labels.
 */
namespace Core.DBO.Config.Regions
{
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;


    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Regions/AddressConfig.xml")]
    public class AddressConfig : norteNia.Core.Config.Constants.Config<AddressConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();
        /// <summary>
        /// DeliveryAddress and BillingAddress are lower case, unlike the capitalised labels around
        /// them.
        /// </summary>
        public string UseAsDefault = "Use As Default";
        public string DetailsTabTitle = "Details";
        public string DeliveryAddress = "delivery address";
        public string BillingAddress = "billing address";

        public AddressConfig()
        {
            fieldStrings.Add("AddressLine1", "Address line 1");
            fieldStrings.Add("AddressLine2", "Address line 2");
            fieldStrings.Add("Postcode", "Postcode");
            fieldStrings.Add("Town", "Town");
            // The county and country are reached through the town, so Town.County.Country is
            // labelled Country and needs the full path to match.
            fieldStrings.Add("Town.County", "County");
            fieldStrings.Add("Town.County.Country", "Country");
            // TownName, CountryName and CountyName are flat keys that give the same labels as Town
            // and the dotted county and country paths.
            fieldStrings.Add("TownName", "Town");
            fieldStrings.Add("CountryName", "Country");
            fieldStrings.Add("CountyName", "County");
        }
    }
}
