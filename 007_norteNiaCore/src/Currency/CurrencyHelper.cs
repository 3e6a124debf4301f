namespace norteNia.Core.Currency
{
    using norteNia.Core.Format;

    /// <summary>
    /// Formats amounts, kept in the system currency, for display: in the system currency or
    /// converted to the current user's currency. The provider, converter and formatter come from
    /// IoC when first needed.
    /// </summary>
    public class CurrencyHelper
    {
        private ICurrencyProvider currencyProvider;

        private ICurrencyConverter currencyConverter;

        private IMoneyFormatter moneyFormatter;

        public ICurrencyProvider CurrencyProvider
        {
            get { return currencyProvider ?? (currencyProvider = IoC.IoC.Resolve<ICurrencyProvider>()); }
        }

        public ICurrencyConverter CurrencyConverter
        {
            get { return currencyConverter ?? (currencyConverter = IoC.IoC.Resolve<ICurrencyConverter>()); }
        }

        private IMoneyFormatter MoneyFormatter
        {
            get { return moneyFormatter ?? (moneyFormatter = IoC.IoC.Resolve<IMoneyFormatter>()); }
        }

        /// <summary>
        /// The user's currency, or the system currency when the user has chosen none.
        /// </summary>
        private ICurrencyInfo UserCurrency
        {
            get { return CurrencyProvider.GetCurrentUserCurrency() ?? CurrencyProvider.GetSystemCurrency(); }
        }

        public string SystemMoney(decimal? money)
        {
            return FormatMoney(money, CurrencyProvider.GetSystemCurrency());
        }

        public string UserMoney(decimal? money)
        {
            return FormatMoney(Convert(money), UserCurrency);
        }

        public string FormatMoney(decimal? money, ICurrencyInfo currency)
        {
            return MoneyFormatter.FormatMoney(money, currency);
        }

        /// <summary>
        /// The system-currency amount in the user's currency.
        /// </summary>
        public decimal Convert(decimal? money)
        {
            return Convert(money, CurrencyProvider.GetSystemCurrency(), UserCurrency);
        }

        public decimal Convert(decimal? money, ICurrencyInfo sourceCurrency, ICurrencyInfo targetCurrency)
        {
            return CurrencyConverter.Convert(money, sourceCurrency, targetCurrency);
        }

        public bool IsConvertable(ICurrencyInfo sourceCurrency, ICurrencyInfo targetCurrency)
        {
            return CurrencyConverter.IsConvertable(sourceCurrency, targetCurrency);
        }
    }
}
