// Stands in for the Google Checkout .NET library (GCheckout), which NuGet does not serve: only the
// members that the project calls. Nothing is sent anywhere: Send() answers "not accepted" (the
// order stays unpaid) unless a test sets CheckoutShoppingCartRequest.SendResponse itself.
namespace GCheckout
{
    public enum EnvironmentType
    {
        Sandbox,
        Production
    }
}

namespace GCheckout.Util
{
    public class GCheckoutResponse
    {
        public bool IsGood { get; set; }

        public string SerialNumber { get; set; }

        public string RedirectUrl { get; set; }

        public string ErrorMessage { get; set; }
    }
}

namespace GCheckout.Checkout
{
    using System.Xml;
    using GCheckout.Util;

    public class CheckoutShoppingCartRequest
    {
        /// <summary>
        /// The answer of every Send(); null (the default) answers "not accepted".
        /// </summary>
        public static GCheckoutResponse SendResponse;

        public CheckoutShoppingCartRequest(string merchantID, string merchantKey, EnvironmentType environment,
            string currency, int cartExpirationMinutes)
        {
            Environment = environment;
        }

        public EnvironmentType Environment { get; private set; }

        public string ContinueShoppingUrl { get; set; }

        public string EditCartUrl { get; set; }

        public void AddItem(string name, string description, decimal price, int quantity)
        {
        }

        public void AddItem(string name, string description, decimal price, int quantity, AlternateTaxTable taxTable)
        {
        }

        public void AddFlatRateShippingMethod(string name, decimal cost, ShippingRestrictions restrictions)
        {
        }

        public void AddWorldAreaTaxRule(double taxRate, bool shippingTaxed)
        {
        }

        public void AddMerchantPrivateDataNode(XmlNode node)
        {
        }

        public GCheckoutResponse Send()
        {
            return SendResponse ?? new GCheckoutResponse
            {
                IsGood = false,
                ErrorMessage = "Google Checkout is not available here (stand-in library)."
            };
        }
    }

    public class AlternateTaxTable
    {
        public AlternateTaxTable(string name)
        {
        }

        public void AddWorldAreaTaxRule(double taxRate)
        {
        }
    }

    public class ShippingRestrictions
    {
        public void AddAllowedWorldArea()
        {
        }
    }
}
