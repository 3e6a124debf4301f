/*
 * Checks a ChronoPay payment notification: GetOrder finds the order from a posted form field, and
 * BuildCheckers compares posted values with that order and with the stored ChronoPay product ID.
 * Success handling comes from EcommerceCheckPaymentCommand.
 */
using System.Collections.Generic;
using System.Web;

using norteNia.BLL.Payment;
using norteNia.Core.Commands.CheckCommands;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.Integration.Payments;

using Core.DBO.Static;
using Core.DBO.Entity.Orders;

namespace Core.Web.Objects.Payment
{
	public class ChronoPayCheckPaymentCommand : EcommerceCheckPaymentCommand
	{
		public PaymentConfig Config
		{
			get { return Config<PaymentConfig>.Current; }
		}

		public override CheckPaymentCommand CreateInstance()
		{
			return new ChronoPayCheckPaymentCommand();
		}

		public override string PaymentMethod
		{
			get { return PaymentTypes.ChronoPay.ToString(); }
		}

		public override IOrder GetOrder(HttpContext context)
		{
			IOrder result = null;

			string orderId = context.Request.Form[Config.ChronoPayCustomString1];
			int orderIntId;

			// A missing or non-numeric posted order ID leaves the result null instead of throwing.
			if (int.TryParse(orderId, out orderIntId))
			{
				result = Factory<PaymentOrder>.Current.GetByID(orderIntId);
			}

			return result;
		}

		public override List<IValueChecker> BuildCheckers()
		{
            // The posted total is compared as a decimal against the order's GrandTotal, and the
            // other two values are compared as strings.
            return new List<IValueChecker> {
					StringChecker(Config.ChronoPayCustomString1, "OrderID", Order.OrderID),
					StringChecker(Config.ChronoPayProductId, "ChronoPay Product ID", GlobalSettingsCollection.Instance.ChronoPayProductIdValue),
					DecimalChecker(Config.ChronoPayTotal, "Total amount", Order.GrandTotal)
					};
		}
	}
}
