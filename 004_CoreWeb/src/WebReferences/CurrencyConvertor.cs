/*
 * Client for a remote SOAP currency-rate operation, built on SoapHttpClientProtocol. The
 * constructor takes the endpoint address from the application settings. ConversionRate sends two
 * Currency values as a document-literal request in the webserviceX namespace and turns the first
 * returned value into a double. The Currency enum lists the values a request may carry, and each
 * is written to the XML by its member name.
 */
namespace Core.Web.net.webservicex.www
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Client of the CurrencyConvertor SOAP service (web reference "net.webservicex.www"). The
    /// address is the setting Core_Web_net_webservicex_www_CurrencyConvertor.
    /// </summary>
    [WebServiceBinding(Name = "CurrencyConvertorSoap", Namespace = "http://www.webserviceX.NET/")]
    public class CurrencyConvertor : SoapHttpClientProtocol
    {
        public CurrencyConvertor()
        {
            // The address is read from the settings each time an instance is made, so a changed
            // setting affects only instances created afterwards.
            Url = global::Core.Web.Properties.Settings.Default.Core_Web_net_webservicex_www_CurrencyConvertor;
        }

        /// <summary>
        /// How much of ToCurrency one unit of FromCurrency buys.
        /// </summary>
        [SoapDocumentMethod("http://www.webserviceX.NET/ConversionRate", RequestNamespace = "http://www.webserviceX.NET/",
            ResponseNamespace = "http://www.webserviceX.NET/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public double ConversionRate(Currency FromCurrency, Currency ToCurrency)
        {
            // In wrapped style the parameter names become the request's element names, so renaming
            // FromCurrency or ToCurrency changes the XML that is sent.
            object[] results = Invoke("ConversionRate", new object[] { FromCurrency, ToCurrency });
            // The reply holds one return value, which is unboxed to a double; a value of any other
            // type throws InvalidCastException.
            return (double)results[0];
        }
    }

    /// <summary>
    /// The currencies the service knows, by their ISO 4217 codes.
    /// </summary>
    [XmlType(Namespace = "http://www.webserviceX.NET/")]
    public enum Currency
    {
        /// <summary>
        /// XmlSerializer writes an enum by its member name, so renaming a member changes the value
        /// on the wire.
        /// </summary>
        AED, AFA, ALL, ANG, ARS, AUD, AWG, BBD, BDT, BGN, BHD, BIF, BMD, BND, BOB, BRL, BSD, BTN, BWP, BYR,
        BZD, CAD, CHF, CLP, CNY, COP, CRC, CUP, CVE, CYP, CZK, DJF, DKK, DOP, DZD, ECS, EEK, EGP, ETB, EUR,
        FJD, FKP, GBP, GHC, GIP, GMD, GNF, GTQ, GYD, HKD, HNL, HRK, HTG, HUF, IDR, ILS, INR, IQD, IRR, ISK,
        JMD, JOD, JPY, KES, KHR, KMF, KPW, KRW, KWD, KYD, KZT, LAK, LBP, LKR, LRD, LSL, LTL, LVL, LYD, MAD,
        MDL, MGF, MKD, MMK, MNT, MOP, MRO, MTL, MUR, MVR, MWK, MXN, MYR, MZM, NAD, NGN, NIO, NOK, NPR, NZD,
        OMR, PAB, PEN, PGK, PHP, PKR, PLN, PYG, QAR, RON, RUB, RWF, SAR, SBD, SCR, SDD, SEK, SGD, SHP, SIT,
        SKK, SLL, SOS, SRG, STD, SVC, SYP, SZL, THB, TND, TOP, TRY, TTD, TWD, TZS, UAH, UGX, USD, UYU, VEB,
        VND, VUV, WST, XAF, XAG, XAU, XCD, XOF, XPD, XPF, XPT, YER, YUM, ZAR, ZMK, ZWD
    }
}
