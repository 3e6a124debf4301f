namespace norteNia.Core.Currency
{
    /// <summary>
    /// A currency as money formatting needs it; CurrencyTemplate takes the formatted amount as {0}.
    /// </summary>
    public interface ICurrencyInfo
    {
        string CurrencyCode { get; }

        string CurrencyTemplate { get; }
    }
}
