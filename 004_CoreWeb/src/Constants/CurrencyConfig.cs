using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    /// <summary>
    /// The exchange rates provider that CurrencyRatesProviderFactory creates, by assembly and type
    /// name.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/CurrencyConfig.xml")]
    public class CurrencyConfig : norteNia.Core.Config.Constants.Config<CurrencyConfig>
    {
        public string CurrencyRatesProviderAssembly = "Core.Web";
        public string CurrencyRatesProviderType = "Core.Web.Objects.Currencies.WebServiceRatesProvider";
    }
}
