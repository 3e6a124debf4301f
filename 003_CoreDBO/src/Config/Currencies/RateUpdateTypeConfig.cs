/*
 * Gives the single Name label for rate update types through FieldStrings, with XmlConfigProvider
 * and RateUpdateTypeConfig.xml named by the attribute.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.Currencies
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Currencies/RateUpdateTypeConfig.xml")]
	public class RateUpdateTypeConfig : norteNia.Core.Config.Constants.Config<RateUpdateTypeConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();


        public RateUpdateTypeConfig()
		{
			// The constructor adds only this Name entry.
			fieldStrings.Add("Name", "Name");
		}
	}
}
