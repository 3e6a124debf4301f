namespace Core.DBO.Static
{
    /// <summary>
    /// Each provider value pairs with its own enable flag in SiteOptions.
    /// </summary>
    public enum PaymentTypes
    {
        /// <summary>
        /// No payment method chosen yet; never offered to the user.
        /// </summary>
        Unknown = 0,
        Invoice = 1,
        WorldPay = 2,
        PayPal = 3,
        Account = 4,
        ProtX = 5,
        GoogleCheckout = 6,
        ChronoPay = 7
    }
}
