/*
 * Base for payment checks that complete an ecommerce order. The constructor subscribes a handler
 * to the Complete event; on a successful check it marks the order pending, saves it, hands it to
 * OrderDispatcher and empties the basket. The checker factories build value checkers with the
 * default formatter unless another one is passed in.
 */
using norteNia.BLL.Payment;
using norteNia.Core.Commands.CheckCommands;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using norteNia.Integration.Payments;

using Core.DBO.Entity.Orders;
using Core.Web.Objects.Shopping;


namespace Core.Web.Objects.Payment
{
	public abstract class EcommerceCheckPaymentCommand : CheckPaymentCommand
	{
		protected readonly IObjectFormatter formatProvider = IoC.Resolve<IObjectFormatter>();
		/// <summary>
		/// Resolved by the "en" key, for checkers that are given a custom formatter.
		/// </summary>
		protected readonly IObjectFormatter englishFormatProvider = IoC.Resolve<IObjectFormatter>("en");
		
		protected EcommerceCheckPaymentCommand()
		{
			this.Complete += CheckingCompleteHandler;
		}
		
		public void CheckingCompleteHandler(object sender, CheckPaymentEventArgs e)
		{
			if (e.IsSuccess)
			{
				Order.IsPending = true;
				Order.Save();

				IOrderDispatcher dispatcher = new OrderDispatcher();
				// If Order is not a PaymentOrder, the cast yields null and PendOrder returns
				// without mailing or changing stock.
				dispatcher.PendOrder(Order as PaymentOrder);
				
				BasketStorage.Clear();
			}
		}

		public StringValueChecker StringChecker(string key, string name, string expectedValue)
		{
			return new StringValueChecker(key, name, expectedValue, formatProvider);
		}

		public StringValueChecker StringChecker(string key, string name, string expectedValue, IObjectFormatter customFormatProvider)
		{
			return new StringValueChecker(key, name, expectedValue, customFormatProvider);
		}

		public DecimalValueChecker DecimalChecker(string key, string name, decimal expectedValue)
		{
			return new DecimalValueChecker(key, name, expectedValue, formatProvider);
		}

		public DecimalValueChecker DecimalChecker(string key, string name, decimal expectedValue, IObjectFormatter customFormatProvider)
		{
			return new DecimalValueChecker(key, name, expectedValue, customFormatProvider);
		}
	}
}
