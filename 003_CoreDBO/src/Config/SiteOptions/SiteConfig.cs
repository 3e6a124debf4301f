/*
 * Holds the labels for the site entity: address, name, default and selector flags, FTP connection
 * fields and the last sync date. The class attribute pairs it with XmlConfigProvider and a
 * per-entity XML path.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.SiteOptions
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/SiteOptions/SiteConfig.xml")]
	public class SiteConfig : norteNia.Core.Config.Constants.Config<SiteConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

		 public SiteConfig()
		 {
			 fieldStrings.Add("Address", "Address");
			 fieldStrings.Add("Domen", "Domen");
			 fieldStrings.Add("Name", "Name");
			 // DefaultSite is labelled Is Default Site, so the label adds wording that the key
			 // does not have.
			 fieldStrings.Add("DefaultSite", "Is Default Site");
			 fieldStrings.Add("ShowInLanguageSelector", "Show In Language Selector");
			 // These three keys hold only label text for the FTP fields, not their values.
			 fieldStrings.Add("FtpServer", "Ftp Server");
			 fieldStrings.Add("FtpUser", "Ftp User");
			 fieldStrings.Add("FtpPassword", "Ftp Password");
			 fieldStrings.Add("LastSyncDate", "Last Sync Date");
		}
    }
}
