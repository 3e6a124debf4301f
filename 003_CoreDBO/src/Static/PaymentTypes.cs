namespace Core.DBO.Static
{
    /// <summary>
    /// Each provider value pairs with its own enable flag in SiteOptions.
    /// </summary>
    public enum PaymentTypes
    {
        Invoice = 1,
        WorldPay = 2,
        PayPal = 3,
        Account = 4,
        ProtX = 5,
        GoogleCheckout = 6,
        ChronoPay = 7
    }
}
