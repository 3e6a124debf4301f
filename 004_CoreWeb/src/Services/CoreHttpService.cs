/*
 * Abstract HttpService base giving each derived service instance its own CurrencyHelper, created
 * once and exposed read-only.
 */
using norteNia.BLL.Web;
using norteNia.Core.Currency;

namespace Core.Web.Services
{
    public abstract class CoreHttpService : HttpService
    {
        private readonly CurrencyHelper currencyHelper = new CurrencyHelper();

        protected CoreHttpService()
        {
        }

        public CurrencyHelper CurrencyHelper
        {
            get { return this.currencyHelper; }
        }
    }
}
