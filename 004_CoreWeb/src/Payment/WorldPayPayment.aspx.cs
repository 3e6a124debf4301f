/*
 * Payment page that takes its order from BasketStorage.Instance during init and redirects home
 * when the order, its customer or its email is missing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.BLL.Payment;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using norteNia.Core.Config.Constants;
using norteNia.Integration.Payments;

namespace Core.Web.Payment
{
    public class WorldPayPayment : norteNia.BLL.Payment.PaymentPage
    {
        private IOrder order;
        public override IOrder Order
        {
            get
            {
                return order;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Set before base.OnInit so that Order is already filled if the base initialisation
            // reads it.
            this.order = BasketStorage.Instance.Order;
            base.OnInit(e);

            if (this.Order == null
                || this.Order.Customer == null
                || string.IsNullOrEmpty(this.Order.Email))
            {
                this.Response.Redirect(UrlBuilder.Home);
            }
        }
    }
}
