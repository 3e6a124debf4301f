/*
 * Holds help article captions: Details and Modules tab titles, and a four-entry table of field
 * labels that the constructor fills and FieldStrings returns. The attribute names
 * XmlConfigProvider with HelpArticleConfig.xml.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using System;

namespace Core.DBO.Config.Helps
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Helps/HelpArticleConfig.xml")]
	public class HelpArticleConfig : norteNia.Core.Config.Constants.Config<HelpArticleConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string DetailsTabTitle = "Details";
		public string ModulesTabTitle = "Modules";


        public HelpArticleConfig()
		{
			// Every key here is a top-level name, and none uses a dotted path.
			fieldStrings.Add("Title", "Title");
			fieldStrings.Add("ShortDescription", "Short Description");
			fieldStrings.Add("HelpArticleType", "Help Article Type");
			fieldStrings.Add("Content", "Content");
		}
	}
}
