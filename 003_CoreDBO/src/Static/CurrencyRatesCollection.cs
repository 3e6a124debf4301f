/*
 * Shared cache of currency rates. It reloads itself through UpdateCollection whenever Instance is
 * read and the last reload is more than ten minutes old. GetRate then finds the one rate for a
 * given source and destination currency code. All reloads and lookups run under syncRoot.
 */
using System;
using System.Linq;
using Core.DBO.Entity.Currencies;
using Core.DBO.Entity.Security;
using norteNia.Core.Currency;
using norteNia.DAL.Common;

namespace Core.DBO.Static
{
    public class CurrencyRatesCollection : StaticEntityCollection<CurrencyRate>
    {
        protected static readonly object syncRoot = new object();

        private static readonly CurrencyRatesCollection instance = new CurrencyRatesCollection();
        /// <summary>
        /// Starts at default(DateTime), so the first read of Instance always triggers a reload.
        /// </summary>
        private static DateTime lastUpdateTime = new DateTime();
        private static readonly TimeSpan maxUpdatePeriod = new TimeSpan(0, 10, 0);

        public static CurrencyRatesCollection Instance
        {
            get
            {
                UpdateOldCollection();
                return instance;
            }
        }

        protected CurrencyRatesCollection() { }

        private static void UpdateOldCollection()
        {
            lock (syncRoot)
            {
                DateTime now = DateTime.Now;
                TimeSpan timeFromLastUpdate = now - lastUpdateTime;
                // Exactly ten minutes still counts as fresh. For example, after a reload at 12:00,
                // a read at 12:09 returns at once, while a read at 12:11 reloads and sets the time
                // to 12:11.
                if (timeFromLastUpdate <= maxUpdatePeriod)
                {
                    return;
                }
                instance.UpdateCollection();
                lastUpdateTime = now;
            }
        }

        public CurrencyRate GetRate(ICurrencyInfo sourceCurrency, ICurrencyInfo destinationCurrency)
        {
            string sourceCode = sourceCurrency.CurrencyCode;
            string destinationCode = destinationCurrency.CurrencyCode;
            lock (syncRoot)
            {
                // Returns the first rate whose codes match in this direction, or null if none
                // does. A rate from A to B does not match a lookup from B to A.
                return instance.FirstOrDefault<CurrencyRate>(rate => CheckRate(rate, sourceCode, destinationCode));
            }
        }

        private bool CheckRate(CurrencyRate rate, string sourceCode, string destinationCode)
        {
            //Either the source or the destination currency of the rate is null.
            if (rate.SourceCurrency == null || rate.DestinationCurrency == null)
            {
                // Skips rates missing either currency so that reading CurrencyCode below cannot
                // fail on them.
                return false;
            }         
            bool left = rate.SourceCurrency.CurrencyCode.Equals(sourceCode);
            bool right = rate.DestinationCurrency.CurrencyCode.Equals(destinationCode);
            return left && right;
        }
    }
}
