/*
 * Checks a ProtX payment callback. The encrypted response in the query string is decoded into
 * named values, and the order is found by the vendor transaction code it carries. The status and
 * amount are then compared with the configuration and the order total. When the base command
 * raises Complete, the ProtX transaction ID is saved onto the order.
 */
namespace Core.Web.Objects.Payment
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Web;
	using System.Web.UI;

	using Core.Web.Objects.Shopping;
	using Core.DBO.Entity.Orders;
	using Core.DBO.Static;

	using norteNia.BLL.Payment;
	using norteNia.Core.Commands;
	using norteNia.Core.Commands.CheckCommands;
	using norteNia.Core.Config.Constants;
	using norteNia.DAL.BusinessObjects;
	using norteNia.DAL.Queries.Expressions;
	using norteNia.Integration.Payments;

	public class ProtXCheckPaymentCommand : EcommerceCheckPaymentCommand
	{
		private NameValueCollection protXResponseValues;

		public NameValueCollection ProtXResponseValues
		{
			get
			{
				// Decoded once per instance and cached. Only known parameter names with non-empty
				// values are kept, so an absent parameter reads as null afterwards.
				if (protXResponseValues == null)
				{
					var encryptedText = Context.Request.QueryString[Config.ProtXResponseCryptFieldName];
					var vspResponse = ProtXPaymentAssistant.Base64Decode(encryptedText);
					vspResponse = ProtXPaymentAssistant.EncodeDecodeWithSimpleXor(vspResponse, GlobalSettingsCollection.Instance.ProtXEncryptionKeyValue);
					
					protXResponseValues = new NameValueCollection();
					foreach (var paramName in ProtXPaymentAssistant.ProtXResponseParameterNames)
					{
						var value = ProtXPaymentAssistant.GetParameterValue(vspResponse, paramName);
						if (!string.IsNullOrEmpty(value))
						{
							protXResponseValues.Add(paramName, value);
						}
					}
				}
				
				return protXResponseValues; 
			}
		}
		
		public PaymentConfig Config
		{
			get { return Config<PaymentConfig>.Current; }
		}
		
		public ProtXCheckPaymentCommand()
		{
			Complete += new EventHandler<CheckPaymentEventArgs>(ProtXCheckPaymentCommandComplete);
		}

		private void ProtXCheckPaymentCommandComplete(object sender, CheckPaymentEventArgs e)
		{
			// Overwrites the TransactionID that GetOrder matched on with the VPSTxId, and saves
			// nothing if the response carried none.
			var txID = ProtXResponseValues[Config.ProtXResponseVPSTxIdParamName];
			if (string.IsNullOrEmpty(txID))
			{
				return;
			}
			
			Order.TransactionID = txID;
			Order.Save();
		}

		public override CheckPaymentCommand CreateInstance()
		{
			return new ProtXCheckPaymentCommand();
		}

		public override string PaymentMethod
		{
			get { return PaymentTypes.ProtX.ToString(); }
		}

		public override IOrder GetOrder(HttpContext context)
		{
			string vendorTxCode = ProtXResponseValues[Config.ProtXResponseVendorTxCodeParamName];
			var filterCriterion = Expression.Equal("TransactionID", vendorTxCode);
			
			return Factory<PaymentOrder>.Current.GetUniqueResult(filterCriterion);
		}

		public override CommandResultInfo Check()
		{
			var manager = new CommonCommandManager();
			// Each checker is wrapped in a queued command over the decoded values, and the
			// manager's combined result is returned.
			foreach (var checker in this.BuildCheckers())
			{
				manager.AddCommandToQueue(new CheckValueCommand(ProtXResponseValues, checker));
			}
			
			return manager.ExecuteAllCommandsInQueue();
		}

		public override List<IValueChecker> BuildCheckers()
		{
			// The status must equal the configured completed status, and the amount must equal the
			// order's grand total, parsed with englishFormatProvider. Reading this.Order requires
			// the order to be loaded already.
			return new List<IValueChecker>()
			{
				StringChecker(Config.ProtXResponseStatusParamName, "Status", Config.ProtXCompletedPaymentStatus),
				DecimalChecker(Config.ProtXResponseAmountParamName, "Total amount", this.Order.GrandTotal, englishFormatProvider)
			};
		}
	}
}
