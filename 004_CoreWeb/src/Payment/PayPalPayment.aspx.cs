/*
 * Prepares the PayPal payment page for the basket order and stamps it with a new transaction id.
 * The page also provides English money formatting and the store's return-link text for use by the
 * page.
 */
using System;
using norteNia.BLL.Payment;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using norteNia.Integration.Payments;
using Core.DBO.Static;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;

namespace Core.Web.Payment
{
	/// <summary>
	/// PayPal payment page.
	/// </summary>
	public class PayPalPayment : norteNia.BLL.Payment.PaymentPage
	{
		/// <summary>
		/// The formatter is resolved under the "en" key so amounts use English formatting whatever
		/// the site's own format is; FormatMoney casts it to IMoneyFormatter.
		/// </summary>
		private readonly IObjectFormatter englishFormatProvider = IoC.Resolve<IObjectFormatter>("en");
		private IOrder order;

		#region Properties

		public override IOrder Order
		{
			get { return order; }
		}

		#endregion Properties

		#region Methods

		public string FormatMoney(decimal amount)
		{
			return ((IMoneyFormatter)englishFormatProvider).FormatMoney(amount);
		}

		public string ReturnText
		{
			get { return string.Format("return to {0}", GlobalSettingsCollection.Instance.StoreNameValue); }
		}

		protected override void OnInit(EventArgs e)
		{
			order = BasketStorage.Instance.Order;

			base.OnInit(e);

			if (order == null || order.Customer == null || String.IsNullOrEmpty(order.Email))
			{
				Response.Redirect(UrlBuilder.Home);
				return;
			}

			// The id joins the invoice prefix, the order id and the current tick count as 16
			// uppercase hex digits. For order 42 it is the prefix, then "42", then 16 hex digits.
			// The id is saved to the order straight away.
			order.TransactionID = Config<PaymentConfig>.Current.InvoicePrefix + order.OrderID + DateTime.Now.Ticks.ToString("X16");
			order.Save();
		}

		#endregion Method
	}
}
