/*
 * Checks a PayPal payment notification. The order is found by matching the posted invoice ID
 * against its TransactionID. Check requires the request's result parameter to equal the configured
 * success value. It then accepts a completed status, or a pending status with the multi-currency
 * reason, and only then runs the base checks. When Complete fires, the posted PayPal transaction
 * ID is written to the order's TransactionID and the order is saved.
 */
namespace Core.Web.Objects.Payment
{
	using System;
	using System.Collections.Generic;
	using System.Web;
	using System.Web.UI;

	using Core.DBO.Entity.Orders;
	using Core.DBO.Static;

	using norteNia.Core.Commands;
	using norteNia.Core.Commands.CheckCommands;
	using norteNia.Core.Config.Constants;
	using norteNia.BLL.Payment;
	using norteNia.BLL.Utilities;
	using norteNia.DAL.BusinessObjects;
	using norteNia.DAL.Queries.Expressions;
	using norteNia.Integration.Payments;

	public class PayPalCheckPaymentCommand : EcommerceCheckPaymentCommand
	{
		public PayPalCheckPaymentCommand()
		{
			// Subscribing here means every instance, including those made by CreateInstance, gets
			// the handler.
			Complete += new EventHandler<CheckPaymentEventArgs>(PayPalCheckPaymentCommandComplete);
		}
		
		public PaymentConfig Config
		{
			get { return Config<PaymentConfig>.Current; }
		}

		public void PayPalCheckPaymentCommandComplete(object sender, CheckPaymentEventArgs e)
		{
			string transactionID = this.Context.Request.Form[Config.PayPalTransactionIDParam];
			// An empty or absent transaction ID leaves the order unchanged and unsaved.
			if (!string.IsNullOrEmpty(transactionID))
			{
				// TransactionID is also the field that GetOrder and the invoice checker match
				// against, so this replaces the value they compare with.
				Order.TransactionID = transactionID;
				Order.Save();
			}
		}

		public override CheckPaymentCommand CreateInstance()
		{
			return new PayPalCheckPaymentCommand();
		}

		public override string PaymentMethod
		{
			get { return PaymentTypes.PayPal.ToString(); }
		}

		public override IOrder GetOrder(HttpContext context)
		{
			string paramValue = context.Request.Form[Config.PayPalInvoiceIDParam];
			
			var filterCriterion = Expression.Equal("TransactionID", paramValue);
			return Factory<PaymentOrder>.Current
				.GetUniqueResult(filterCriterion);
		}

		public override CommandResultInfo Check()
		{
			// The result is read through RequestParamParser.InGet and defaults to empty, so a
			// missing parameter fails this gate.
			string result = GetPaymentResult();
			if (!Config<PaymentConfig>.Current.PaymentSuccessResult.Equals(result))
			{
				return new CommandResultInfo(
					CommandResults.Error,
					GlobalSettingsCollection.Instance.PaymentCanceledMessageValue);
			}
			
			bool isCorrectStatus = false;
			string status = Context.Request.Form[Config.PayPalPaymentStatusParam];
			// For example, a pending status passes only when the posted reason equals the
			// multi-currency reason; any other status or reason returns an error whose message
			// includes the posted status.
			if (Config.PayPalCompletedPaymentStatus.Equals(status))
			{
				isCorrectStatus = true;
			}
			else if (Config.PayPalPendingPaymentStatus.Equals(status))
			{
				var pendingReason = Context.Request.Form[Config.PayPalPendingReasonParam];
				isCorrectStatus = Config.PayPalMultiCurrencyReason.Equals(pendingReason);
			}
			
			if (!isCorrectStatus)
			{
				return new CommandResultInfo(
					CommandResults.Error,
					string.Format(
						Config.PayPalIncorrectStatusMessage,
						status));
			}
			
			// The base checks run only after both gates above pass.
			return base.Check();
		}

		public override List<IValueChecker> BuildCheckers()
		{
			return new List<IValueChecker>()
			{
				StringChecker(Config.PayPalInvoiceIDParam, "OrderID", Order.TransactionID),
				StringChecker(Config.PayPalCurrencyCodeParam, "Currency", Order.Currency.CurrencyCode),
				DecimalChecker(Config.PayPalTotalAmountParam, "Total amount", Order.GrandTotal, englishFormatProvider)
			};
		}

		private string GetPaymentResult()
		{
			return RequestParamParser.InGet(
				Config<PaymentConfig>.Current.PaymentResultParamName,
				string.Empty);
		}
	}
}
