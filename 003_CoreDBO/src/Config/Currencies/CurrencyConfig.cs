/*
 * Keeps the captions for currency editing: three tab titles, for details and for rates to and from
 * the currency, plus a field label table built in the constructor. The attribute ties the class to
 * XmlConfigProvider and CurrencyConfig.xml.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.Currencies
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Currencies/CurrencyConfig.xml")]
	public class CurrencyConfig : norteNia.Core.Config.Constants.Config<CurrencyConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        /// <summary>
        /// Gives the same instance the public fieldStrings field holds, so edits made through
        /// either are shared.
        /// </summary>
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string DetailsTabTitle = "Details";
		public string DestinationTabTitle = "To Rates";
		public string SourceTabTitle = "From Rates";


        public CurrencyConfig()
		{
			// Six labels are added, one per plain key; no dotted keys appear here.
			fieldStrings.Add("CurrencyCode", "Currency Code");
			fieldStrings.Add("Name", "Name");
			fieldStrings.Add("Description", "Description");
			fieldStrings.Add("SymbolIsBeforeValue", "Symbol Is Before Value");
			fieldStrings.Add("CurrencySymbol", "Currency Symbol");
			fieldStrings.Add("SpacesNumber", "Spaces Number");
		}
	}
}
