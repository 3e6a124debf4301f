/*
 * Rates provider that maps currency codes onto the web service proxy's Currency enum and asks the
 * CurrencyConvertor service for the rate.
 */
using System;
using Core.Web.net.webservicex.www;
using norteNia.Core.Extension;

namespace Core.Web.Objects.Currencies
{
    public class WebServiceRatesProvider : ICurrencyRatesProvider
    {
        public decimal GetExchangeRate(string sourceCurrencyCode, string destinationCurrencyCode)
        {
            CurrencyConvertor convertor = new CurrencyConvertor();
            // Enum.Parse is case-sensitive here and throws ArgumentException for a code that is
            // not an enum member.
            Currency sourceCurrency = (Currency) Enum.Parse(typeof(Currency), sourceCurrencyCode);
            Currency destinationCurrency = (Currency) Enum.Parse(typeof(Currency), destinationCurrencyCode);

            double rate = convertor.ConversionRate(sourceCurrency, destinationCurrency);

            return (decimal)rate;
        }
    }
}
