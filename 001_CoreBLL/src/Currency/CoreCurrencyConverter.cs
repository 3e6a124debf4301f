/*
 * Converts amounts between currencies using rates from the static CurrencyRatesCollection.
 */
namespace Core.BLL.Currency {
    using Core.DBO.Entity.Currencies;
    using Core.DBO.Static;

    using norteNia.Core.Currency;
    using norteNia.Core.Extension;

    public class CoreCurrencyConverter : ICurrencyConverter {
        public decimal Convert(decimal? value, ICurrencyInfo sourceCurrency, ICurrencyInfo targetCurrency) {
            var result = value.NullSafe();

            CurrencyRate currencyRate = CurrencyRatesCollection.Instance.GetRate(sourceCurrency, targetCurrency);

            // With no rate for the pair, the amount comes back unconverted. With a rate of 1.5, an
            // amount of 10 becomes 15.
            if (currencyRate != null) {
                result *= currencyRate.ExchangeRate;
            }

            return result;
        }

        /// <summary>
        /// True only when a rate exists, so callers can tell a real conversion from the unchanged
        /// fallback in Convert.
        /// </summary>
        public bool IsConvertable(ICurrencyInfo sourceCurrency, ICurrencyInfo targetCurrency) {
            return CurrencyRatesCollection.Instance.GetRate(sourceCurrency, targetCurrency) != null;
        }
    }
}
