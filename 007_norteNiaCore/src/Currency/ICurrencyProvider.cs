namespace norteNia.Core.Currency
{
    /// <summary>
    /// Gives the shop's system currency and the currency chosen by the current user.
    /// </summary>
    public interface ICurrencyProvider
    {
        ICurrencyInfo GetSystemCurrency();

        ICurrencyInfo GetCurrentUserCurrency();
    }
}
