/*
 * Turns a possibly null amount into another currency, and tells whether a currency pair can be
 * converted.
 */
namespace norteNia.Core.Currency
{
    /// <summary>
    /// Converts amounts between currencies.
    /// </summary>
    public interface ICurrencyConverter
    {
        decimal Convert(decimal? value, ICurrencyInfo sourceCurrency, ICurrencyInfo targetCurrency);

        bool IsConvertable(ICurrencyInfo sourceCurrency, ICurrencyInfo targetCurrency);
    }
}
