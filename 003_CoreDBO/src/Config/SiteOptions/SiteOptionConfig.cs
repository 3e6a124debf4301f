/*
 * Holds the label set for site options, which has a single entry. The class attribute pairs it
 * with XmlConfigProvider and an XML path.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.SiteOptions
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/SiteOptions/SiteOptionConfig.xml")]
	public class SiteOptionConfig : norteNia.Core.Config.Constants.Config<SiteOptionConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

		 public SiteOptionConfig()
		 {
			 // Name is the only key, so any lookup for another property finds no entry in this
			 // map.
			 fieldStrings.Add("Name", "Name");
		}
    }
}
