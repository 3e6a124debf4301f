/*
 * Sends the current basket to Google Checkout and redirects the shopper there. SendRequest saves
 * the order and builds the request from the basket contents through a resolved builder, then sends
 * it. On a good response it records the serial number, marks the order pending and dispatches it.
 * An exception while building or sending, or a bad response, is logged and becomes an error action
 * result in the session instead of a redirect.
 */
using System;
using System.Web;

using GCheckout.Checkout;

using log4net;

using norteNia.BLL.Web;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.Core.IoC;
using norteNia.Core.Logging;
using norteNia.DAL.BusinessObjects;
using norteNia.Integration.Payments;

using Core.DBO.Service.Delivery;
using Core.DBO.Static;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;



namespace Core.Web.Objects.Payment
{
	public class GoogleCheckoutSender
	{
		public void SendRequest()
		{
			BasketStorage.Instance.PaymentMethod = PaymentTypes.GoogleCheckout;
			// The order is saved with its payment method before the request is built, so the
			// chosen method is stored even when sending fails.
			BasketStorage.Instance.Order.Save();
			
            GCheckout.Util.GCheckoutResponse response;

			try
			{
				CheckoutShoppingCartRequest request = BuildGoogleCheckoutRequest();
				response = request.Send();
			}
            catch (Exception e)
            {
                LogError(e.Message);
                return;
            }

			if (response.IsGood)
			{
				BasketStorage.Instance.Order.TransactionID = response.SerialNumber;
                BasketStorage.Instance.OrderStatus = PaymentOrderStatuses.Pending;
				BasketStorage.Instance.SaveAll();

				var dispatcher = new OrderDispatcher();
				dispatcher.PendOrder(BasketStorage.Instance.Order);

				// Redirect with endResponse true ends the current response, so nothing after it
				// runs for this request; it sits outside the try, so the catch there cannot log it
				// as a failure.
				HttpContext.Current.Response.Redirect(response.RedirectUrl, true);
			}
			else
			{
				LogError(response.ErrorMessage);
			}
		}

		private CheckoutShoppingCartRequest BuildGoogleCheckoutRequest()
		{
			IGoogleCheckoutRequestBuilder requestBuilder = IoC.Resolve<IGoogleCheckoutRequestBuilder>();

			CheckoutShoppingCartRequest request = requestBuilder.BuildRequest(BasketStorage.Instance.Order);
			requestBuilder.AddItems(request, BasketStorage.Instance.OrderItems);
			requestBuilder.AddDiscount(request, BasketStorage.Instance.DiscountAmount);

			// Downloadable baskets get no delivery options; otherwise the delivery charges that
			// match the basket's criterion are added.
			if (!BasketStorage.Instance.IsDownloadable)
			{
				var criterion = DeliveryChargeService.Instance.GetDeliveryCriterionForBasket(BasketStorage.Instance.OrderItems);
				requestBuilder.AddDeliveries(request, Factory<Core.DBO.Entity.Delivery.DeliveryCharge>.Current.GetItems(criterion));
			}

			requestBuilder.AddTaxRules(request);

			request.ContinueShoppingUrl = UrlBuilder.GetThankYouPageUrl(BasketStorage.Instance.Order.PaymentOrderID);
			request.EditCartUrl = UrlBuilder.BasketUrl;
			requestBuilder.AddMerchantInfo(request, Config<PaymentConfig>.Current.GCheckoutOrderIDKey, BasketStorage.Instance.Order.PaymentOrderID.ToString());
			return request;
		}

		private void LogError(string message)
		{
			Logger.Log(log4net.Core.Level.Error, message);
            ApplicationInstance.Instance.SessionActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Error, 
                    string.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, GlobalSettingsCollection.Instance.SupportEmailValue));
		}
	}
}
