namespace Core.Web.Objects.Currencies
{
    /// <summary>
    /// Creates the configured rates provider.
    /// </summary>
    public interface ICurrencyRatesProviderFactory
    {
        ICurrencyRatesProvider CreateCurrencyRatesProvider();
    }
}
