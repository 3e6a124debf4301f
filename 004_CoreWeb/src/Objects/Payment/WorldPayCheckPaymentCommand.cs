/*
 * Checks a WorldPay payment callback. The order is loaded from a posted numeric order ID. Checkers
 * pair the posted ID, status, currency and amount fields with the order's values and the
 * configured completed status. The amount is parsed with the English format provider.
 */
namespace Core.Web.Objects.Payment
{
	using System.Collections.Generic;
	using System.Web;
	using System.Web.UI;

	using Core.Web.Objects.Shopping;
	using Core.DBO.Entity.Orders;
	using Core.DBO.Static;

	using norteNia.Core.Commands;
	using norteNia.Core.Commands.CheckCommands;
	using norteNia.Core.Config.Constants;
	using norteNia.BLL.Payment;
	using norteNia.DAL.BusinessObjects;
	using norteNia.Integration.Payments;

	public class WorldPayCheckPaymentCommand : EcommerceCheckPaymentCommand
	{
		public PaymentConfig Config
		{
			get
			{
				return Config<PaymentConfig>.Current;
			}
		}

		public override CheckPaymentCommand CreateInstance()
		{
			return new WorldPayCheckPaymentCommand();
		}

		public override string PaymentMethod
		{
			get { return PaymentTypes.WorldPay.ToString(); }
		}

		public override IOrder GetOrder(HttpContext context)
		{
			var stringOrderID = context.Request.Form[Config.WorldPayOrderIDParam];
			int id;
			// A missing or non-numeric field fails TryParse, and null is returned.
			if (int.TryParse(stringOrderID, out id))
			{
				return Factory<PaymentOrder>.Current.GetByID(id);
			}
			
			return null;
		}

		/// <summary>
		/// Reads Order and Order.Currency, so it assumes an order was found.
		/// </summary>
		public override List<IValueChecker> BuildCheckers()
		{
			return new List<IValueChecker>()
			{
				StringChecker(Config.WorldPayOrderIDParam, "OrderID", Order.OrderID),
				StringChecker(Config.WorldPayPaymentStatusParam, "Status", Config.WorldPayCompletedStatus),
				StringChecker(Config.WorldPayCurrencyCodeParam, "Currency", Order.Currency.CurrencyCode),
				DecimalChecker(Config.WorldPayTotalAmountParam, "Total amount", Order.GrandTotal, englishFormatProvider)
			};
		}
	}
}
