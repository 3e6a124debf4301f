/*
 * Checkout button that chooses between an enabled and a disabled image URL template from payment
 * config. It formats the chosen template with the merchant ID from global settings as {0} and the
 * current UI culture name, such as "en-GB", as {1}. If no CSS class is set, it uses a fixed
 * default class.
 */
using System.Web;

using Core.Web.Objects.Controls;
using Core.DBO.Static;

using CoreBaseButton = Core.Web.Controls.Common.Button;
using norteNia.Core.Config.Constants;
using norteNia.Integration.Payments;

namespace Core.Web.Controls.Basket
{
    public class GoogleCheckoutButton : CoreBaseButton
    {
        private const string defaultCssClass = "google-checkout";

        private bool enabled = true;

        public override string CssClass
        {
            get
            {
                string cssClass = base.CssClass;
                // Both null and empty count as unset, so setting an empty class still renders the
                // default class.
                if (string.IsNullOrEmpty(cssClass))
                {
                    cssClass = defaultCssClass;
                }
                return cssClass;
            }
            set
            {
                base.CssClass = value;
            }
        }

        /// <summary>
        /// This flag only chooses which image template ImageUrl uses and starts as true.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        protected string ImageUrl
        {
            get
            {
                string urlTemplate;

                if (enabled)
                {
                    urlTemplate = Config<PaymentConfig>.Current.GCheckoutButtonUrlTemplate;
                }
                else
                {
                    urlTemplate = Config<PaymentConfig>.Current.GCheckoutDisaabledButtonUrlTemplate;
                }

                return string.Format(urlTemplate, GlobalSettingsCollection.Instance.GcheckoutMerchantIDValue, System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
            }
        }
    }
}
