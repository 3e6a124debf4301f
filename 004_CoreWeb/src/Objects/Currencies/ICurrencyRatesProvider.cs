namespace Core.Web.Objects.Currencies
{
    /// <summary>
    /// Source of exchange rates: how much of the destination currency one unit of the source
    /// currency buys. Throws when it cannot tell.
    /// </summary>
    public interface ICurrencyRatesProvider
    {
        decimal GetExchangeRate(string sourceCurrencyCode, string destinationCurrencyCode);
    }
}
