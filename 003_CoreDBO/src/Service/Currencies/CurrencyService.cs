/*
 * Looks up currencies through one lazily created instance that is registered as
 * Factory<Currency>.Current. GetCurrency returns the one currency whose CurrencyCode equals the
 * given code.
 */
using Core.DBO.Entity.Currencies;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.Currencies {
    public class CurrencyService : Factory<Currency> {
        private static CurrencyService instance;
        private static readonly object syncRoot = new object();

        /// <summary>
        /// The first access creates the instance under the lock and publishes it to the generic
        /// factory.
        /// </summary>
        public static CurrencyService Instance {
            get {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new CurrencyService();
                        Factory<Currency>.Current = instance;
                    }
                    return instance;
                }
            }
        }

        public Currency GetCurrency(string code) 
        {
            return GetUniqueResult(Expression.Equal("CurrencyCode", code));
        }
    }
}
