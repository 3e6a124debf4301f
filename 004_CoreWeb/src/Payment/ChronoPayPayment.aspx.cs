/*
 * Prepares the ChronoPay payment page for the order held in the basket. OnInit sends the visitor
 * home when there is no order, no customer or no e-mail. It loads the currency set for ChronoPay
 * in PaymentConfig and checks that the system currency can convert to it. On either failure it
 * logs an error and returns the visitor to payment method selection.
 */
using System;
using norteNia.BLL.Payment;
using norteNia.BLL.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.Core.Currency;
using norteNia.Core.Logging;
using norteNia.Integration.Payments;
using Core.DBO.Service.Currencies;
using Core.Web.Constants;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;

namespace Core.Web.Payment
{
	/// <summary>
	/// ChronoPay payment page.
	/// </summary>
	public class ChronoPayPayment : norteNia.BLL.Payment.PaymentPage
	{
		private IOrder order;

		protected ICurrencyInfo chronoPayCurrency;

		#region Properties

		public override IOrder Order
		{
			get { return order; }
		}

		#endregion Properties

		#region Methods

		protected override void OnInit(EventArgs e)
		{
			// Set before base.OnInit so that Order already returns the basket order while the base
			// class initialises.
			order = BasketStorage.Instance.Order;
			base.OnInit(e);

			// An order without a customer or an e-mail address is treated the same as no order.
			if (order == null || order.Customer == null || String.IsNullOrEmpty(order.Email))
			{
				Response.Redirect(UrlBuilder.Home);
			}

			// The currency code comes from PaymentConfig; if no currency matches, the page cannot
			// price the payment.
			chronoPayCurrency = CurrencyService.Instance.GetCurrency(Config<PaymentConfig>.Current.ChronoPayCurrencyCode);
			if (chronoPayCurrency == null)
			{
				Logger.LogFormat(log4net.Core.Level.Error, "Could not load currency information for ChronoPay (\"{0}\").", Config<PaymentConfig>.Current.ChronoPayCurrencyCode);
				Response.Redirect(UrlBuilder.SelectPaymentMethodUrl);
				return;
			}

			var myCurrency = Currency.CurrencyProvider.GetSystemCurrency();
			// Checks that the system currency can be converted to the ChronoPay currency.
			if (!Currency.IsConvertable(myCurrency, chronoPayCurrency))
			{
				Logger.LogFormat(log4net.Core.Level.Error, "System currency is not convertable to ChronoPay currency (\"{0}\" => \"{1}\").",
					myCurrency.CurrencyCode, Config<PaymentConfig>.Current.ChronoPayCurrencyCode);
				Response.Redirect(UrlBuilder.SelectPaymentMethodUrl);
			}
		}

		public string GetOrderType()
		{
			// Reads the order type from the query string, giving an empty string when the
			// parameter is absent.
			return RequestParamParser.InGet(Config<UrlConstants>.Current.OrderType, string.Empty);
		}

		#endregion Method
	}
}
