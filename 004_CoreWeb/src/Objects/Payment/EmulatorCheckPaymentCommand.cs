/*
 * Checks a payment callback from the payment emulator. GetOrder loads the order from a posted
 * numeric ID. BuildCheckers pairs the posted order ID, status, currency and amount fields with the
 * order's values and with the configured completed status. The payment method is taken from the
 * current basket rather than a fixed type.
 */
namespace Core.Web.Objects.Payment
{
	using System.Collections.Generic;
	using System.Web;
	using System.Web.UI;

	using Core.Web.Objects.Shopping;
	using Core.DBO.Entity.Orders;
	using Core.DBO.Static;

	using norteNia.Integration.Payments;
	using norteNia.Core.Commands;
	using norteNia.Core.Commands.CheckCommands;
	using norteNia.Core.Config.Constants;
	using norteNia.DAL.BusinessObjects;
	using norteNia.BLL.Payment;

	public class EmulatorCheckPaymentCommand : EcommerceCheckPaymentCommand
	{
		public PaymentConfig Config
		{
			get
			{
				return Config<PaymentConfig>.Current;
			}
		}

		public override string PaymentMethod
		{
			get { return BasketStorage.Instance.PaymentMethod.ToString(); }
		}

		public override CheckPaymentCommand CreateInstance()
		{
			return new EmulatorCheckPaymentCommand();
		}

		public override IOrder GetOrder(HttpContext context)
		{
			var stringOrderID = context.Request.Form[Config.EmulatorOrderIDParam];
			int id;
			// A missing or non-numeric field, such as "12a", fails TryParse and gives a null
			// order.
			if (int.TryParse(stringOrderID, out id))
			{
				return Factory<PaymentOrder>.Current.GetByID(id);
			}
			
			return null;
		}

		/// <summary>
		/// Reads Order and Order.Currency, so it assumes GetOrder found an order.
		/// </summary>
		public override List<IValueChecker> BuildCheckers()
		{
			return new List<IValueChecker>()
			{
				StringChecker(Config.EmulatorOrderIDParam, "OrderID", Order.OrderID),
				StringChecker(Config.EmulatorStatusParam, "Status", Config.EmulatorCompletedStatus),
				StringChecker(Config.EmulatorCurrencyParam, "Currency", Order.Currency.CurrencyCode),
				DecimalChecker(Config.EmulatorAmountParam, "Total amount", Order.GrandTotal)
			};
		}
	}
}
