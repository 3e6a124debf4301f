/*
 * Implements an order action that re-sends download links for the current order's digital items
 * and shows the outcome in a browser alert. DoAction mails a copy of the order that holds only the
 * digital items. It then stores the resulting alert script in the session and redirects to the
 * same URL. On the next request, the new instance's constructor finds that script, registers it as
 * a startup script and clears the session entry, so the alert appears once after the redirect.
 */
using System.Collections.Generic;
using System.Web;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Logging;
using norteNia.Core.Utilities;
using Core.DBO.Entity.Orders;
using Core.DBO.Static;
using Core.Web.Objects.Shopping;
using Core.Web.Constants.UI;
using Core.Web.Constants;

namespace Core.Web.Objects.Actions.Orders
{
	public class ResendLinksAction : NavigationAction
	{
		private readonly IScriptManager scriptManager;
		/// <summary>
		/// Loaded lazily by DownloadableOrderItems and kept for this instance's lifetime; null
		/// means the items have not been queried yet.
		/// </summary>
		private List<PaymentOrderItem> downloadableOrderItems;

		public ResendLinksAction(IManagementController controller, IScriptManager scriptManager)
			: base(controller)
		{
			this.ActionDescription = new ActionDescription(Config<ActionsUI>.Current.ResendLinksActionTitle)
			{
				EnabledTooltip = Config<ActionsUI>.Current.ResendLinksActionDescription,
				DisabledTooltip = Config<ActionsUI>.Current.ResendLinksActionDisabledDescription,
				EnabledImage = ImageCollection.ResendLinks,
				DisabledImage = ImageCollection.ResendLinksDisabled
			};
			this.downloadableOrderItems = null;

			this.scriptManager = scriptManager;
			// Must run after scriptManager is assigned, because the pending alert is registered
			// through it.
			this.RegisterStartUpScript();
		}

		#region Overrides

		public override bool Visible
		{
            get { return base.Visible && SiteOptionsCollection.Instance.IsDownloadableProductsEnabled; }
		}

		public override bool Enabled
		{
			get
			{
				// PaymentOrderID is checked before DownloadableOrderItems is read, because its
				// query uses PaymentOrderID.Value.
				if (base.Enabled &&
					CurrentOrder != null &&
					CurrentOrder.PaymentOrderID.HasValue)
				{
					return (this.DownloadableOrderItems.Count > 0);
				}

				return false;
			}
		}

		public override void DoAction()
		{
			string message = this.SendProlongationHandler();
			RegisterScriptInSession(message);

			// Redirecting to the raw URL reloads the same page, and the constructor shows the
			// message saved in the session on that request.
			this.Controller.GoToPage(HttpContext.Current.Request.RawUrl);
		}

		#endregion

		#region Props

        private static PaymentOrder CurrentOrder
        {
            get
            {
                return Global.EntityStorage.GetBean<PaymentOrder>().CurrentItem;
            }
        }

        private List<PaymentOrderItem> DownloadableOrderItems
        {
            get
            {
                // Queries once per instance for the current order's items flagged IsDigital. An
                // empty result is cached too, and it keeps the action disabled.
                if (downloadableOrderItems == null)
                {
                    ICriterion criterion = Expression.And(
                        Expression.Equal("PaymentOrder.PaymentOrderID", CurrentOrder.PaymentOrderID.Value),
                        Expression.Equal("IsDigital", true));

                    downloadableOrderItems = Factory<PaymentOrderItem>.Current.GetItems(criterion);
                }
                
                return downloadableOrderItems;
            }
        }

		#endregion

		private string SendProlongationHandler()
		{
			if (this.DownloadableOrderItems.Count == 0)
			{
				return Config<Messages>.Current.ResendingFailedMessage;
			}
			else
			{
				// A fresh order is filled with only the digital items, so the mail lists nothing
				// else.
				PaymentOrder paymentOrder = new PaymentOrder();
				foreach (PaymentOrderItem item in this.DownloadableOrderItems)
				{
					paymentOrder.OrderItems.Add(item);
				}
				paymentOrder.PaymentOrderStatus = new PaymentOrderStatus()
				{
					PaymentOrderStatusID = 3
				};
				// Customer, email, id, delivery charge, posted date, currency and amounts are copied
				// from the current order so the mail matches the real order.
				paymentOrder.CustomerProfile = CurrentOrder.CustomerProfile;
				paymentOrder.Currency = CurrentOrder.Currency;
				paymentOrder.Email = CurrentOrder.Email;
				paymentOrder.PaymentOrderID = CurrentOrder.PaymentOrderID;
				paymentOrder.DeliveryCharge = CurrentOrder.DeliveryCharge;
				paymentOrder.PostedDate = CurrentOrder.PostedDate;
				paymentOrder.Total = CurrentOrder.Total;
				paymentOrder.Discount = CurrentOrder.Discount;
				paymentOrder.GiftVouchersAmount = CurrentOrder.GiftVouchersAmount;
				paymentOrder.VAT = CurrentOrder.VAT;
				paymentOrder.GrandTotal = CurrentOrder.GrandTotal;

				// A false return gives the same failure message as having no digital items.
				bool res = CustomerMailer.ResendLinks(paymentOrder);

				if (res == true)
				{
					return Config<Messages>.Current.SuccessfulLinkResendMessage;
				}
				else
				{
					return Config<Messages>.Current.ResendingFailedMessage;
				}
			}
		}

		private void RegisterStartUpScript()
		{
			// A missing entry, or a value that is not a string, gives null, and nothing is
			// registered.
			string message = HttpContext.Current.Session[Config<SessionKeys>.Current.ResendLinksResult] as string;

			if (message == null)
			{
				return;
			}

			this.scriptManager.RegisterStartUpScript(Config<JSConstants>.Current.ResendLinksResultScriptName, message);

			// Clearing the entry keeps the alert from repeating on later requests.
			HttpContext.Current.Session[Config<SessionKeys>.Current.ResendLinksResult] = null;
		}

		private static void RegisterScriptInSession(string message)
		{
			// The message is JavaScript-escaped before it is placed in the alert template, so
			// quotes in the configured text do not break the script.
			string startUpScript = string.Format(Config<norteNia.Controls.Constants.JSConstants>.Current.AlertTemplate, TextUtility.JSEscape(message));

			HttpContext.Current.Session[Config<SessionKeys>.Current.ResendLinksResult] = startUpScript;
		}
	}
}
