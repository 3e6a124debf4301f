/*
 * Holds the display text for the country entity, with all defaults set in code. It has a map from
 * property names to labels, a details tab title, and headings for new, view and edit. The class
 * attribute pairs it with XmlConfigProvider and a per-entity XML path.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Regions
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Regions/CountryConfig.xml")]
	public class CountryConfig : norteNia.Core.Config.Constants.Config<CountryConfig>, IBaseEntityConfig
	{
        /// <summary>
        /// Returns the same instance as the public fieldStrings field, so entries added through
        /// either one are visible through both.
        /// </summary>
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string DetailsTabTitle = "Details";
		public string NewCountry = "New country";
		public string ViewCountry = "View country";
		public string EditCountry = "Edit country";

		 public CountryConfig()
		 {
			 fieldStrings.Add("Name", "Name");
			 fieldStrings.Add("Code", "Code");
			 fieldStrings.Add("OrderNumber", "Order Number");
		}
    }
}
