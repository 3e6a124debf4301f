/*
 * Holds the display text for sitemap page types: labels for name, priority, file name, record
 * limit and change frequency, plus titles for a page types tab and an XML export tab. The class
 * attribute pairs it with XmlConfigProvider.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.SiteOptions
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/SiteOptions/SiteMapPageTypeConfig.xml")]
	public class SiteMapPageTypeConfig : norteNia.Core.Config.Constants.Config<SiteMapPageTypeConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string PageTypesTabTitle = "Page Types";
        public string XmlExportTabTitle = "XML Export";

        public SiteMapPageTypeConfig()
		 {
			 fieldStrings.Add("Name", "Name");
			 fieldStrings.Add("Priority", "Priority");
			 fieldStrings.Add("FileName", "File Name");
			 // MaxRecordsCountPerFile is shown under the shorter label Maximum Records Count.
			 fieldStrings.Add("MaxRecordsCountPerFile", "Maximum Records Count");
			 // SitemapChangeFrequency and its .Name path share one label, so both the object and
			 // its name read Change Frequency.
			 fieldStrings.Add("SitemapChangeFrequency", "Change Frequency");
			 fieldStrings.Add("SitemapChangeFrequency.Name", "Change Frequency");
		}
    }
}
