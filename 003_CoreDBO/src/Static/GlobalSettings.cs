/*
 * Keys for global settings, each set explicitly. The numbers are not in source order and are not
 * contiguous: 10 and 31 are absent. Code should therefore never loop over a numeric range or rely
 * on member order. Each value is distinct, and reusing a number would make two names compare
 * equal.
 */
using System;

namespace Core.DBO.Static
{
    [Serializable]
    public enum GlobalSettings
    {
        Domain = 1,
        CompanyName = 2,
        StoreName = 3,        
        Logo = 4,
        EnableSSL = 5,
        Copyright = 23,

        AdminEmail = 6,
        SupportEmail = 7,
        ContactEmail = 8,
        PhoneNumber = 9,
        DefaultItemsPerPage = 11,
        ProductImageMaxWidth = 12,
        ProductImageMaxHeight = 13,
        CategoryImageMaxWidth = 14,
        CategoryImageMaxHeight = 15,

        ShopByPriceFrom = 16,
        ShopByPriceTo = 17,
        ShopByPriceIncrement = 18,

        GoogleAnalyticsScript = 19,       
        GoogleAnalyticsEnabled = 24,

        ProductMetaTitle = 25,
        ProductMetaKeywords = 26,
        ProductMetaDescription = 27,

        CategoryMetaTitle = 28,
        CategoryMetaKeywords = 29,
        CategoryMetaDescription = 30,

        ContentPageMetaKeywords = 32,
        ContentPageMetaDescription = 33,

        FrontendMetaTitlePrefix = 46,
        BackendMetaTitlePrefix = 47,
        
        /// <summary>
        /// The payment provider keys run from 34 to 51, interleaved with gaps; always address a
        /// setting by name.
        /// </summary>
        PayPalPaymentUrl = 34,
        PayPalAccount = 35, 
        PaymentCanceledMessage = 36, 
        WorldPayPaymentUrl = 37,
        WorldPayInstalationID = 38,
        
        //Google Checkout settings
        GcheckoutPaymentUrl = 39,
        GcheckoutMerchantID = 40,
        GcheckoutMerchantKey = 41,
        GoogleCheckoutBasketExpirationMinutes = 42,
        GcheckoutCurrencyID = 51,

        ProtXPaymentUrl = 43,
        ProtXVendor = 44,
        ProtXEncryptionKey = 45,

        // chronopay settings
        ChronoPayPaymentUrl = 48,
        ChronoPayProductId = 49,
        ChronoPayProductName= 50,

        /// <summary>
        /// The SMTP keys are 20 to 22 despite being listed last.
        /// </summary>
        SmtpHost = 20,
        SmtpUser = 21,
        SmtpPassword = 22

    }
}
