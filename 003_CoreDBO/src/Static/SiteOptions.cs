/*
 * Switchable site features, each with an explicit value. Value 9 is absent, so the numbers are not
 * contiguous, and the payment switches are spread between 10 and 27. Code must not assume a range
 * or group features by value. Each value is distinct, and reusing one would make two names compare
 * equal.
 */
namespace Core.DBO.Static
{
    public enum SiteOptions
    {
        ProductAttributesEnabled = 1,
        FeaturedProductEnabled = 2,
        RelatedProductEnabled = 3,
        AlsoBoughtProductEnabled = 4,
        OutOfStockEnabled = 5,

        CustomerProfileEnabled = 6,
        CustomerDiscountEnabled = 7,
        CustomerExportEnabled = 8,
        /// <summary>
        /// PaymentByInvoiceEnabled is 10 because 9 is skipped.
        /// </summary>
        PaymentByInvoiceEnabled = 10,
        
        GoogleProductExportEnabled = 11,
        UseEmailAsLogin = 12,
        AddressAsText = 13,
        DownloadableProductsEnabled = 14,
        DeliveredProductsEnabled = 15,
        SubscriptionOnRegistrationEnabled = 16,
        CheckoutWithoutRegistration = 17,
        AccountPaymentEnabled = 18,

        BestSellerSectionEnabled = 19,

        PayPalPaymentEnabled = 20,
        WorldPayPaymentEnabled = 21,

        ProtXPaymentEnabled = 22,

        GoogleCheckoutPaymentEnabled = 23,

        AddressServiceEnabled = 24,
        CustomerAttributesEnabled = 25,
        ShowAttributeFiltersOnProductListing = 26,
        ChronoPayPaymentEnabled = 27,

        EnterNewOrders = 28
    }
}
