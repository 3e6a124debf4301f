/*
 * Singleton factory that builds the configured currency rates provider by reflection from the
 * assembly and type names in CurrencyConfig, returning a new instance on every call.
 */
using System;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Currencies
{
    public class CurrencyRatesProviderFactory : ICurrencyRatesProviderFactory
    {
        private static readonly CurrencyRatesProviderFactory instance = new CurrencyRatesProviderFactory();

        public static CurrencyRatesProviderFactory Instance
        {
            get { return instance; }
        }

        protected CurrencyRatesProviderFactory()
        {
        }

        public ICurrencyRatesProvider CreateCurrencyRatesProvider()
        {
            string assembly = Config<CurrencyConfig>.Current.CurrencyRatesProviderAssembly;
            string type = Config<CurrencyConfig>.Current.CurrencyRatesProviderType;

            object classInstance = Activator.CreateInstance(assembly, type).Unwrap();
            // Unwrap yields the created object; the cast throws InvalidCastException if the
            // configured type does not implement ICurrencyRatesProvider.
            ICurrencyRatesProvider currencyRatesProvider = (ICurrencyRatesProvider)classInstance;

            return currencyRatesProvider;
        }
    }
}
