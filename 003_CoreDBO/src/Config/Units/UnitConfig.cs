/*
 * Holds the labels for the unit entity, its name and its type. The class attribute pairs it with
 * XmlConfigProvider.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Units
{
	/// <summary>
	/// The XML path ends in Unit.xml rather than repeating the class name, as the other config
	/// classes here do.
	/// </summary>
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Units/Unit.xml")]
	public class UnitConfig : norteNia.Core.Config.Constants.Config<UnitConfig>, IBaseEntityConfig
	{
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

		 public UnitConfig()
		 {
			 fieldStrings.Add("Name", "Name");
			 // UnitType is shown under the shorter label Type.
			 fieldStrings.Add("UnitType", "Type");
		}
    }
}
