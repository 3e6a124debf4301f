namespace Core.DBO.Entity.Currencies
{
    /// <summary>
    /// Side of the amount on which a currency symbol is written; stored as Currency.SymbolIsBeforeValue.
    /// </summary>
    public enum CurrencySymbolPosition
    {
        Before,
        After
    }
}
