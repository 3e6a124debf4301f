/*
 * Holds the labels for the module entity: title, name, description, image path and the flags for
 * enabling and editing permissions. It also has a details tab title. The class attribute pairs it
 * with XmlConfigProvider and a per-entity XML path.
 */
using System.ComponentModel;
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Security
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Security/ModuleConfig.xml")]
	public class ModuleConfig : norteNia.Core.Config.Constants.Config<ModuleConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string DetailsTabTitle = "Details";

		 public ModuleConfig()
		 {
			 // All entries map a plain property name to a label, and there are no dotted paths.
			 fieldStrings.Add("Title", "Title");
			 fieldStrings.Add("Name", "Name");
			 // The two Is* keys and Enabled label boolean-style flags on the module.
			 fieldStrings.Add("IsPermissionsEditable", "Is Permissions Editable");
			 fieldStrings.Add("IsDisablingAvailable", "Is Disabling Available");
			 fieldStrings.Add("Enabled", "Enabled");
			 fieldStrings.Add("Description", "Description");
			 fieldStrings.Add("ShortDescription", "Short Description");
			 fieldStrings.Add("ImagePath", "Image Path");
		}
    }
}
