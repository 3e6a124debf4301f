/*
 * Reads and stores currency conversion rates, each linking a source currency to a destination
 * currency, through one lazily created instance that is also registered as
 * Factory<CurrencyRate>.Current. The constructor hooks the save event, so every saved rate gets a
 * fresh LastUpdateTime, and GetOldestRate sorts on that value. The lookups by currency filter on
 * the SourceCurrency.CurrencyID and DestinationCurrency.CurrencyID paths through four private
 * builders. The single-currency builders use equality and the list builders use In. Their results
 * are joined with And for one direction or Or for either side.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Currencies;
using norteNia.Core.EventArguments;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;

namespace Core.DBO.Service.Currencies {
    public class CurrencyRateService : Factory<CurrencyRate> {
        private static CurrencyRateService instance;
        private static readonly object syncRoot = new object();

        /// <summary>
        /// The lock is taken on every read, so only one instance is ever created. The first access
        /// also publishes it as Factory&lt;CurrencyRate&gt;.Current, so code that goes through the
        /// generic factory reaches this same object.
        /// </summary>
        public static CurrencyRateService Instance {
            get {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new CurrencyRateService();
                        Factory<CurrencyRate>.Current = instance;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Protected, so instances come from Instance. The handler is attached here, before any
        /// save can happen; without it, saves would leave LastUpdateTime as it was.
        /// </summary>
        protected CurrencyRateService() {
            EntitySaving += SetLastUpdateTime;
        }

        private static void SetLastUpdateTime(object sender, CommandEventArgs<CurrencyRate> e) {
            e.Item.LastUpdateTime = DateTimeUtility.Now;
        }

        /// <summary>
        /// Sorts ascending by LastUpdateTime and keeps only the first row, so the result is the
        /// rate that was saved least recently. Returns null when no rate exists.
        /// </summary>
        public CurrencyRate GetOldestRate() {
            var query = new SelectQuery {
                Mapping = EntityInfo<CurrencyRate>.Current,
                MaxCount = 1,
                Order = Order.Asc("LastUpdateTime")
            };

            var items = GetItems(query);
            if (ArrayUtility.IsNullOrEmpty(items)) {
                return null;
            }
            return items[0];
        }

        /// <summary>
        /// Both directions must match at once through And, so GetRate(A, B) finds only the A-to-B
        /// row and never a B-to-A row.
        /// </summary>
        public CurrencyRate GetRate(Currency sourceCurrency, Currency destinationCurrency) {
            var sourceCriterion = BuildSourceCurrencyCriterion(sourceCurrency);
            var destinationCriterion = BuildDestinationCurrencyCriterion(destinationCurrency);
            var criterion = sourceCriterion.And(destinationCriterion);
            var result = GetUniqueResult(criterion);
            return result;
        }

        public List<CurrencyRate> GetRatesWithSourceCurrency(Currency sourceCurrency) {
            var sourceCriterion = BuildSourceCurrencyCriterion(sourceCurrency);
            var result = GetItems(sourceCriterion);
            return result;
        }

        public List<CurrencyRate> GetRatesWithDestinationCurrency(Currency destinationCurrency) {
            var destinationCriterion = BuildDestinationCurrencyCriterion(destinationCurrency);
            var result = GetItems(destinationCriterion);
            return result;
        }

        /// <summary> Get currency rates that have the specifed currency.
        /// </summary>
        /// <param name="currency">The currency</param>
        public List<CurrencyRate> GetRatesWithCurrency(Currency currency) {
            var sourceCriterion = BuildSourceCurrencyCriterion(currency);
            var destinationCriterion = BuildDestinationCurrencyCriterion(currency);
            // Or lets the currency match on either side, so a rate from A to B is found when
            // asking for A and also when asking for B.
            var criterion = sourceCriterion.Or(destinationCriterion);
            return GetItems(criterion);
        }

        /// <summary> Get currency rates that have the specifed currency list.
        /// </summary>
        /// <param name="currencies">The currency list</param>
        public List<CurrencyRate> GetRatesWithCurrencies(List<Currency> currencies) {
            // Both criteria use the same id list, so a rate is returned when either of its ends is
            // any currency in the list.
            var sourceCriterion = BuildSourceCurrencyCriterion(currencies);
            var destinationCriterion = BuildDestinationCurrencyCriterion(currencies);
            var criterion = sourceCriterion.Or(destinationCriterion);
            return GetItems(criterion);
        }

        private ICriterion BuildSourceCurrencyCriterion(Currency sourceCurrency) {
            ICriterion criterion = Expression.Equal("SourceCurrency.CurrencyID", sourceCurrency.CurrencyID);
            return criterion;
        }

        private ICriterion BuildDestinationCurrencyCriterion(Currency destinationCurrency) {
            ICriterion criterion = Expression.Equal("DestinationCurrency.CurrencyID", destinationCurrency.CurrencyID);
            return criterion;
        }

        /// <summary>
        /// Turns the entities into their ids and matches them with In, for the list overloads.
        /// </summary>
        private ICriterion BuildSourceCurrencyCriterion(List<Currency> sourceCurrencies) {
            var ids = ServiceUtility.GetEntityIds(sourceCurrencies);
            ICriterion criterion = Expression.In("SourceCurrency.CurrencyID", ids);
            return criterion;
        }

        private ICriterion BuildDestinationCurrencyCriterion(List<Currency> destinationCurrencies) {
            var ids = ServiceUtility.GetEntityIds(destinationCurrencies);
            ICriterion criterion = Expression.In("DestinationCurrency.CurrencyID", ids);
            return criterion;
        }

    }
}
