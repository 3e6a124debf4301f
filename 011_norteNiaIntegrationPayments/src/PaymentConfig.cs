namespace norteNia.Integration.Payments
{
    using System;
    using Core.Config.Constants;
    using Core.Config.Constants.Providers;
    using Core.Config.Attributes;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/PaymentConfig.xml")]
    public class PaymentConfig : Config<PaymentConfig>
    {
        public bool ShippingTaxed = false;
        public string InvoicePrefix = "Core";
        public string PayPalSecretVariable = "secret";
        public string PayPalSecretVariableValue = "secret";

        public string PaymentReturnUrl = "PaymentReturn.aspx";

        ///<summary>Param name that identifies the payment result</summary>
        public string PaymentResultParamName = "result";

        ///<summary>Success value of the payment result param</summary>
        public string PaymentSuccessResult = "success";

        ///<summary>Cancel value of the payment result param</summary>
        public string PaymentCancelResult = "cancel";


        ///<summary>Param name that identifies the used payment method</summary>
        public string PaymentMethodParamName = "method";



        ///<summary>Value of the transaction id param in the PayPal request</summary>
        public string PayPalTransactionIDParam = "txn_id";

        ///<summary>Value of the invoice id param in the PayPal request</summary>
        public string PayPalInvoiceIDParam = "invoice";

        ///<summary>Value of the payment status param in the PayPal request</summary>
        public string PayPalPaymentStatusParam = "payment_status";

        ///<summary>Completed payment status of a paid order</summary>
        public string PayPalCompletedPaymentStatus = "Completed";

        ///<summary>Pending payment status of a paid order</summary>
        public string PayPalPendingPaymentStatus = "Pending";

        ///<summary>Value of the pending reson param in the PayPal request</summary>
        public string PayPalPendingReasonParam = "pending_reason";

        ///<summary>Value of the multi currency pending reason in the PayPal</summary>
        public string PayPalMultiCurrencyReason = "multi_currency";

        ///<summary>Value of the PayPal currency code param</summary>
        public string PayPalCurrencyCodeParam = "mc_currency";

        ///<summary>Value of the PayPal total amount param</summary>
        public string PayPalTotalAmountParam = "mc_gross";


        ///<summary>Payment status "Completed" or "Pending" expected, but "{0}" found</summary>
        public string PayPalIncorrectStatusMessage = "Incorrect PayPal payment status (\"Completed\" or \"Pending(multi currency reason)\" exprected, but \"{0}\" found).";



        ///<summary>Value of the order id param in the WorldPay request</summary>
        public string WorldPayOrderIDParam = "cartId";

        ///<summary>Value of the payment status param in the WorldPay request</summary>
        public string WorldPayPaymentStatusParam = "transStatus";

        ///<summary>Value of the 'currency' param in the WorldPay request</summary>
        public string WorldPayCurrencyCodeParam = "currency";

        ///<summary>Value of the amount 'string' param in the WorldPay request</summary>
        public string WorldPayTotalAmountParam = "amountString";


        ///<summary>Completed payment status of a paid order</summary>
        public string WorldPayCompletedStatus = "Y";

        
        
        /// <summary>
        /// {0} is the merchant ID and {1} the locale. The ampersands are already written as
        /// "&amp;amp;", so the string fits directly into an HTML attribute. Used as a raw URL, it
        /// would send a literal "&amp;amp;".
        /// </summary>
        public string GCheckoutButtonUrlTemplate = "https://checkout.google.com/buttons/checkout.gif?merchant_id={0}&amp;w=160&amp;h=43&amp;style=white&amp;variant=text&amp;loc={1}";
        /// <summary>
        /// Same placeholders and encoding as GCheckoutButtonUrlTemplate. Only the variant differs.
        /// </summary>
        public string GCheckoutDisaabledButtonUrlTemplate = "https://checkout.google.com/buttons/checkout.gif?merchant_id={0}&amp;w=160&amp;h=43&amp;style=white&amp;variant=disabled&amp;loc={1}";
        public string GCheckoutOrderIDKey = "OrderID";
        public string Discount = "Discount";
        public string TaxCountryCode = "UK";
        /// <summary>
        /// A fraction, not a percentage: 0.175 means 17.5%, so 100.00 at this rate gives 17.50.
        /// </summary>
        public double TaxCountryRate = 0.175;

        ///<summary>Value of the order id param in the CPM request</summary>
        public string EmulatorOrderIDParam = "OrderID";

        ///<summary>Value of the payment status param in the CPM request</summary>
        public string EmulatorStatusParam = "Status";

        ///<summary>Value of the 'currency' param in the CPM request</summary>
        public string EmulatorCurrencyParam = "Currency";

        ///<summary>Value of the amount param in the CPM request</summary>
        public string EmulatorAmountParam = "Amount";


        ///<summary>Completed payment status of a paid order</summary>
        public string EmulatorCompletedStatus = "Completed";


        
        
        ///<summary>Protocol version</summary>
        public string ProtXVspProtocolVersion = "2.23";

        ///<summary>Transaction type</summary>
        public string ProtXTxType = "PAYMENT";




        ///<summary>Param name that must contain the unique vendor transaction code identifier</summary>
        public string ProtXCryptVendorTxCodeParamName = "VendorTxCode";

        ///<summary>Param name that must contain the amount</summary>
        public string ProtXCryptAmountParamName = "Amount";
        
        ///<summary>Param name that must contain the currency code</summary>
        public string ProtXCryptCurrencyParamName = "Currency";

        ///<summary>Param name that must contain the description of the transaction</summary>
        public string ProtXCryptDescriptionParamName = "Description";


        ///<summary>Description of the transaction</summary>
        public string ProtXCryptDescription = "Your goods from core demo site";
        

        ///<summary>Param name that must contain the url to the page for successful payment</summary>
        public string ProtXCryptSuccessUrlParamName = "SuccessURL";

        ///<summary>Param name that must contain the url to the page for unsuccessful payment</summary>
        public string ProtXCryptFailureUrlParamName = "FailureURL";


        ///<summary>Param name that allows vendors to send a customer name to SagePay</summary>
        public string ProtXCryptCustomerNameParamName = "CustomerName";

        ///<summary>Param name that allows vendors to send a customer's email address to SagePay</summary>
        public string ProtXCryptCustomerEmailParamName = "CustomerEMail";

        ///<summary>Param name that allows vendors to send a vendor email address to SagePay</summary>
        public string ProtXCryptVendorEmailParamName = "VendorEMail";

        ///<summary>Param name that allows vendors to customize email message to SagePay</summary>
        public string ProtXCryptEmailMessageParamName = "eMailMessage";



        ///<summary>Default ISO 3166 two-letter billing country code</summary>
        public string ProtXDefaultBillingCountry = "GB";
        
        ///<summary>Default ISO 3166 two-letter delivery country code</summary>
        public string ProtXDefaultDeliveryCountry = "GB";


        ///<summary>Param name that must contain the cardholder’s surname or last name</summary>
        public string ProtXCryptBillingSurnameParamName = "BillingSurname";

        ///<summary>Param name that must contain the cardholder’s first names or initials</summary>
        public string ProtXCryptBillingFirstnameParamName = "BillingFirstnames";

        ///<summary>Param name that must contain the first line of the cardholder’s billing address</summary>
        public string ProtXCryptBillingAddress1ParamName = "BillingAddress1";

        ///<summary>Param name that must contain the second line of the cardholder’s billing address</summary>
        public string ProtXCryptBillingAddress2ParamName = "BillingAddress2";

        ///<summary>Param name that must contain the city of the cardholder’s billing address</summary>
        public string ProtXCryptBillingCityParamName = "BillingCity";

        ///<summary>Param name that must contain the post code of the cardholder’s billing address</summary>
        public string ProtXCryptBillingPostCodeParamName = "BillingPostCode";

        ///<summary>Param name that must contain two-letter billing country code</summary>
        public string ProtXCryptBillingCountryParamName = "BillingCountry";



        ///<summary>Param name that must contain the recipient’s surname or last name</summary>
        public string ProtXCryptDeliverySurnameParamName = "DeliverySurname";

        ///<summary>Param name that must contain the recipient’s first names or initials</summary>
        public string ProtXCryptDeliveryFirstnameParamName = "DeliveryFirstnames";

        ///<summary>Param name that must contain the first line of the recipient’s shipping address</summary>
        public string ProtXCryptDeliveryAddress1ParamName = "DeliveryAddress1";

        ///<summary>Param name that must contain the second line of the recipient’s shipping address</summary>
        public string ProtXCryptDeliveryAddress2ParamName = "DeliveryAddress2";

        ///<summary>Param name that must contain the city of the recipient’s shipping address</summary>
        public string ProtXCryptDeliveryCityParamName = "DeliveryCity";

        ///<summary>Param name that must contain the post code of the recipient’s shipping address</summary>
        public string ProtXCryptDeliveryPostCodeParamName = "DeliveryPostCode";

        ///<summary>Param name that must contain two-letter shipping country code</summary>
        public string ProtXCryptDeliveryCountryParamName = "DeliveryCountry";



        ///<summary>Param name that gives a contact number for the customer (numbers only, max 20 chars)</summary>
        public string ProtXCryptContactNumberParamName = "ContactNumber";

        ///<summary>Param name that allows vendors to send basket information for use in the SagePay Reporting modules and Account administration area</summary>
        public string ProtXCryptBasketParamName = "Basket";

        ///<summary>Param name that allows vendors to send gift aid data to SagePay to increase the charity income (0 by default)</summary>
        public string ProtXCryptAllowGiftAidParamName = "AllowGiftAid";

        ///<summary>
        ///Param name that allows vendors to control the level of AVS/CV2 checking for MOTO transactions</p>
        ///<p>0 - Normal. Force checks but still obey individual merchant settings.</p>
        ///<p>1 - Force checks and proceed with the transaction regardless of the results.</p>
        ///<p>2 - Do not check the AVS/CV2 data for this transaction, even if fraud screening rules have been enabled.</p>
        ///</summary>
        public string ProtXCryptApplyAVSCV2ParamName = "ApplyAVSCV2";

        ///<summary>
        ///Param name that allows vendors to control the use to 3D-Secure for each individual transaction</p>
        ///<p>0 - If 3D-Secure checks are possible and rules allow,perform the checks and apply the authorisation rules.(default)</p>
        ///<p>1 - Force 3D-Secure checks for this transaction only (if your account is 3D-enabled) and apply rules for authorisation.</p>
        ///<p>2 - Do not perform 3D-Secure checks for this transaction and always authorise.</p>
        ///<p>3 - Force 3D-Secure checks for this transaction (if your account is 3D-enabled) but ALWAYS obtain an auth code, irrelevant of rules</p>
        ///</summary>
        public string ProtXCryptApply3DSecureParamName = "Apply3DSecure";



        ///<summary>Delimiter for name and value pairs</summary>
        public string ProtXCryptNameValueDelimiter = "=";

        ///<summary>Delimiter for name and values pairs</summary>
        public string ProtXCryptNameValuePairDelimiter = "&";

        ///<summary>Delimiter for basket items</summary>
        public string ProtXCryptBasketDelimiter = ":";



        ///<summary>Encoded crypt returned by the PayPoint SECVPN</summary>
        public string ProtXResponseCryptFieldName = "crypt";

        ///<summary>Transaction status value</summary>
        public string ProtXResponseStatusParamName = "Status";

        ///<summary>More details about the transaction</summary>
        public string ProtXResponseStatusDetailParamName = "StatusDetail";

        ///<summary>The unique VendorTxCode you supplied in your original registration post</summary>
        public string ProtXResponseVendorTxCodeParamName = "VendorTxCode";

        ///<summary>Unique VPS Transaction ID, allocated by our system on registration</summary>
        public string ProtXResponseVPSTxIdParamName = "VPSTxId";

        ///<summary>Authorisation code returned from the acquiring bank</summary>
        public string ProtXResponseTxAuthNoParamName = "TxAuthNo";

        ///<summary>For your reference, it matches the value you sent when you registered the code</summary>
        public string ProtXResponseAmountParamName = "Amount";



        ///<summary>Address and postcode values are confirmed</summary>
        public string ProtXResponseAVSCV2ParamName = "AVSCV2";

        ///<summary>Matched / not matched / not available</summary>
        public string ProtXResponseAddressResultParamName = "AddressResult";

        ///<summary>Matched / not matched / not available</summary>
        public string ProtXResponsePostCodeResultParamName = "PostCodeResult";
        
        ///<summary>Matched / not matched / not available</summary>
        public string ProtXResponseCV2ResultParamName = "CV2Result";

        ///<summary>Gift Aid payment or not (0 - it is not Gift Aid payment, 1 - it is Gift Aid payment so this transaction increases the charity's income)</summary>
        public string ProtXResponseGiftAidParamName = "GiftAid";

        /// <summary>
        /// 3D-Secure status:
        /// <p>
        /// OK - 3D-Secure checks were performed, and the card holder authenticated and the payment was authorised.
        /// </p>
        /// <p>
        /// NOTAUTHED - 3D-Secure checks were performed, but the card holder failed to authenticate and authorisation was declined.
        /// </p>
        /// <p>
        /// ATTEMPTONLY - 3D-Secure checks were performed, but we could only get an Attempt secure response from the card scheme.
        /// The issuer was willing to authorise, so the payment went ahead.
        /// </p>
        /// <p>
        /// CANTAUTH - 3D-Secure checks were performed, but the card holder could not authenticate due to the issuer 
        /// not being part of the scheme i.e. the card holder was not enrolled and the card issuer therefore allowed authorisation.
        /// </p>
        /// <p>
        /// ERROR - 3D-Secure checks could not be performed due to an error.
        /// However the card scheme and issuer allowed the transaction to go ahead, so the payment was authorised.
        /// </p>
        /// <p>
        /// NOTCHECKED - The transaction was not eligible for 3D-Secure checks.
        /// </p>
        /// <p>
        /// DISABLED - The 3D authentication process was disabled.
        /// </p>
        /// <p>
        /// INCOMPLETE - The 3D-Secure authentication could not be completed, so SECVPN rules  determined if the payment
        /// could go ahead.The status should be INCOMPLETE, and the 3DSecureStatus field should contain details why the
        /// authentication could not be finished.
        /// </p>
        /// </summary>
        public string ProtXResponse3DSecureStatusParamName = "3DSecureStatus";

        ///<summary>Cardholder Authentication Verification Value (3D-Secure dependent). For Visa transactions this field will 
        ///contain the CAVV value, for Mastercard transactions this field contains the UCAF value .
        ///</summary>
        public string ProtXResponseCAVVParamName = "CAVV";


        
        
        ///<summary>Completed payment status</summary>
        public string ProtXCompletedPaymentStatus = "OK";


        ///<summary>Date time format string for the pseudo-unique vendor transaction code</summary>
        public string ProtXDateTimeFormatString = "yy-MM-dd-HH-mm-ss-fff";

        ///<summary>Format string for the money</summary>
        public string ProtXMoneyFormat = "F2";

        ///<summary>Culture for the format string for the money</summary>
        public string ProtXMoneyFormatCulture = "en-Us";


        ///<summary>Valid characters for a number</summary>
        public string ProtXNumberValidCharacters = "0123456789.";

        ///<summary>Valid characters for a vendor transaction code</summary>
        public string ProtXVendorTxCodeValidCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-_.";

        ///<summary>Valid characters for a basket</summary>
        public string ProtXBasketTextValidCharacters = " ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789.,'/{}@()?-_&£$=%~<>*+\"" + Environment.NewLine;

        ///<summary>Valid characters for address lines, text for delivery recipient and the email message</summary>
        public string ProtXOtherTextValidCharacters = " ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789.,'/{}@():?-_&£$=%~<>*+\"" + Environment.NewLine;



        ///<summary>Value of the customer string 1 in the ChronoPay request</summary>
        public string ChronoPayCustomString1 = "cs1";

       ///<summary>Value of the customer string 2 in the ChronoPay request</summary>
        public string ChronoPayCustomString2 = "cs2";

        ///<summary>Value of the customer string 3 in the ChronoPay request</summary>
        public string ChronoPayCustomString3 = "cs3";

        ///<summary>Value of the total amount in the ChronoPay request</summary>
        public string ChronoPayTotal = "total";

        ///<summary>Value of the product id in the ChronoPay request</summary>
        public string ChronoPayProductId = "product_id";

        ///<summary>Value of the transaction id in the ChronoPay request</summary>
        public string ChronoPayTransactioId = "transaction_id";


        ///<summary>Value of the ChronoPay currency code</summary>
        public string ChronoPayCurrencyCode = "USD";
    }
}
