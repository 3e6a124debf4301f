/*
 * Labels the fields of a currency exchange rate: the constructor fills a table mapping each field
 * name to its display text, and FieldStrings returns it. The ConfigProvider attribute names
 * XmlConfigProvider and a CurrencyRateConfig.xml path. No separate caption strings are declared.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using System;

namespace Core.DBO.Config.Currencies
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Currencies/CurrencyRateConfig.xml")]
	public class CurrencyRateConfig : norteNia.Core.Config.Constants.Config<CurrencyRateConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		/// <summary>
		/// The initializer creates the table before the constructor runs, so the constructor can
		/// add entries straight away.
		/// </summary>
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();


        public CurrencyRateConfig()
		{
			fieldStrings.Add("SourceCurrency", "Source Curreny");
			fieldStrings.Add("DestinationCurrency", "Destination Currency");
			fieldStrings.Add("ExchangeRate", "Exchange Rate");
			fieldStrings.Add("LastUpdateTime", "Last Update Time");
			fieldStrings.Add("RateUpdateType", "Rate Update Type");
		}
	}
}
