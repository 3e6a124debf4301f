/*
 * Prepares a page that stands in for a real payment provider. It captures the basket order and the
 * chosen payment method before base initialisation and sends the visitor home when the order, its
 * customer or its e-mail is missing.
 */
using System;
using norteNia.BLL.Payment;
using norteNia.Core.Config.Constants;
using norteNia.Integration.Payments;
using Core.DBO.Static;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;

namespace Core.Web.Payment
{
	/// <summary>
	/// Emulation of pending orders.
	/// </summary>
	public class PaymentEmulator : norteNia.BLL.Payment.PaymentPage
	{
		private IOrder order;
		private PaymentTypes paymentMethod;

		#region Properties

		public override IOrder Order
		{
			get { return order; }
		}

		protected PaymentTypes PaymentMethod
		{
			get { return paymentMethod; }
		}

		public PaymentConfig Config
		{
			// The full namespace is needed because inside this class the bare name Config resolves
			// to this property.
			get { return norteNia.Core.Config.Constants.Config<PaymentConfig>.Current; }
		}

		#endregion Properties

		#region Methods

		protected override void OnInit(EventArgs e)
		{
			order = BasketStorage.Instance.Order;
			paymentMethod = BasketStorage.Instance.PaymentMethod;

			base.OnInit(e);

			if (order == null || order.Customer == null || String.IsNullOrEmpty(order.Email))
			{
				Response.Redirect(UrlBuilder.Home);
			}
		}

		#endregion Methods
	}
}
