/*
 * Refreshes stored currency rates from a pluggable rates provider. Each public entry point checks
 * that a provider is set, loads the matching CurrencyRate records from CurrencyRateService, and
 * passes them one at a time to the private UpdateRate. That method asks the provider for the
 * current rate, writes it into the record and saves it. Any provider exception or failed save
 * becomes a null result, which callers report as failure.
 */
using System;
using System.Web;
using System.Collections.Generic;
using norteNia.Core.Commands;
using Core.DBO.Entity.Currencies;
using Core.DBO.Service.Currencies;

namespace Core.Web.Objects.Currencies
{
    public class CurrencyRatesManager : ICurrencyRatesManager
    {
        private ICurrencyRatesProvider currencyRatesProvider;

        /// <summary>
        /// The provider can be swapped after construction; if it is null, every update method
        /// throws InvalidOperationException.
        /// </summary>
        public ICurrencyRatesProvider CurrencyRatesProvider
        {
            get { return this.currencyRatesProvider; }
            set { this.currencyRatesProvider = value; }
        }

        public CurrencyRatesManager(ICurrencyRatesProvider currencyRatesProvider)
        {
            this.currencyRatesProvider = currencyRatesProvider;
        }

        public CommandResultInfo UpdateAllRates()
        {
            this.ValidateProvider();

            List<CurrencyRate> rates = CurrencyRateService.Instance.GetAll();

            return this.UpdateRates(rates);
        }

        public CommandResultInfo UpdateRates(Currency currency)
        {
            this.ValidateProvider();

            List<CurrencyRate> rates = CurrencyRateService.Instance.GetRatesWithCurrency(currency);

            return this.UpdateRates(rates);
        }

        public CommandResultInfo UpdateRates(List<Currency> currencies)
        {
            this.ValidateProvider();

            List<CurrencyRate> rates = CurrencyRateService.Instance.GetRatesWithCurrencies(currencies);

            return this.UpdateRates(rates);
        }

        public CommandResultInfo UpdateRates(List<CurrencyRate> rates)
        {
            this.ValidateProvider();

            // The loop stops at the first failed rate; records already processed keep their saved
            // new values, and later ones are not touched.
            foreach (CurrencyRate rate in rates)
            {
                CurrencyRate updatedRate = this.UpdateRate(rate);

                if (updatedRate == null)
                {
                    return new CommandResultInfo(CommandResults.Error, "Rates update failed");
                }
            }

            return new CommandResultInfo();
        }

        public CurrencyRate UpdateRate(Currency sourceCurrency, Currency destinationCurrency)
        {
            this.ValidateProvider();

            CurrencyRate rate = CurrencyRateService.Instance.GetRate(sourceCurrency, destinationCurrency);

            // A missing rate pair returns null, the same value that signals a failed update.
            if (rate != null)
            {
                return this.UpdateRate(rate);
            }
            else
            {
                return null;
            }
        }

        private CurrencyRate UpdateRate(CurrencyRate rate)
        {
            decimal exchangeRate;

            try
            {
                exchangeRate = this.CurrencyRatesProvider.GetExchangeRate(rate.SourceCurrency.CurrencyCode, rate.DestinationCurrency.CurrencyCode);
            }
            catch (Exception)
            {
                return null;
            }

            rate.ExchangeRate = exchangeRate;

            CommandResultInfo result = rate.Save();

            if (!result.IsSuccess)
            {
                return null;
            }

            return rate;
        }

        private void ValidateProvider()
        {
            if (this.currencyRatesProvider == null)
            {
                throw new InvalidOperationException("Please specify currency rates provider.");
            }
        }
    }
}
