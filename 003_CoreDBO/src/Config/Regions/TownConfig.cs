/*
 * Holds the display text for the town entity: a map from property names and dotted paths to
 * labels, plus a details tab title. The class attribute pairs it with XmlConfigProvider.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Regions
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Regions/TownConfig.xml")]
	public class TownConfig : norteNia.Core.Config.Constants.Config<TownConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string DetailsTabTitle = "Details";

		 public TownConfig()
		 {
			 fieldStrings.Add("Name", "Name");
			 fieldStrings.Add("County.Name", "County");
			 // The dotted keys follow town, then county, then country. The plain keys and the ID
			 // keys for county and country repeat the same labels, so any path to a parent
			 // resolves to one label.
			 fieldStrings.Add("County.Country.Name", "Country");
			 fieldStrings.Add("County", "County");
			 fieldStrings.Add("Country", "Country");
			 fieldStrings.Add("County.Country.CountryID", "Country");
			 fieldStrings.Add("County.CountyID", "County");
		}
    }
}
