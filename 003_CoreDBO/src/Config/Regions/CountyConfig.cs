/*
 * Holds the display text for the county entity: a map from property names or dotted paths to
 * labels, plus a details tab title. The class attribute pairs it with XmlConfigProvider.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Regions
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Regions/CountyConfig.xml")]
	public class CountyConfig : norteNia.Core.Config.Constants.Config<CountyConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string DetailsTabTitle = "Details";

		 public CountyConfig()
		 {
			 fieldStrings.Add("Name", "Name");
			 // The keys Country.Name, Country and Country.CountryID all map to the label Country,
			 // so each path to the county's country gets the same label.
			 fieldStrings.Add("Country.Name", "Country");
			 fieldStrings.Add("Country", "Country");
			 fieldStrings.Add("Country.CountryID", "Country");
		}
    }
}
