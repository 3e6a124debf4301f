namespace norteNia.Integration.Payments
{
    /// <summary>
    /// Kind of a value sent to ProtX; each kind has its own valid characters in PaymentConfig
    /// (ProtXNumberValidCharacters, ProtXVendorTxCodeValidCharacters, ProtXBasketTextValidCharacters,
    /// ProtXOtherTextValidCharacters).
    /// </summary>
    public enum StringType
    {
        Number,
        VendorTxCode,
        BasketText,
        Other
    }
}
