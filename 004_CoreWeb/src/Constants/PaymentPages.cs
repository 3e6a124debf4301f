/*
 * Maps payment type names to the pages that take each payment, as a configuration object tied to
 * an XML file; the constructor fills the map in code.
 */
using Core.DBO;

using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

using Core.Web.Objects.Utility;

namespace Core.Web.Constants
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/PaymentPages.xml")]
    public class PaymentPages : Config<PaymentPages>
    {
        /// <summary>
        /// Keys are the enum names produced by ToString, such as "PayPal", and values are page
        /// addresses from UrlBuilder.
        /// </summary>
        public ExtendedDictionary<string, string> Rules;

        public PaymentPages() {
            ExtendedDictionary<string, string> rules = new ExtendedDictionary<string, string>();
            rules.Add(DBO.Static.PaymentTypes.PayPal.ToString(), UrlBuilder.PayPalPaymentPage);
            // GoogleCheckout is routed to the emulator page, not to a page of its own.
            rules.Add(DBO.Static.PaymentTypes.GoogleCheckout.ToString(), UrlBuilder.PaymentEmulatorPage);
            rules.Add(DBO.Static.PaymentTypes.ProtX.ToString(), UrlBuilder.ProtXPaymentPage);
            rules.Add(DBO.Static.PaymentTypes.Account.ToString(), UrlBuilder.PaymentByAccountPage);
            rules.Add(DBO.Static.PaymentTypes.ChronoPay.ToString(), UrlBuilder.ChronoPayPaymentPage);
            Rules = rules;
        }
    }
}
