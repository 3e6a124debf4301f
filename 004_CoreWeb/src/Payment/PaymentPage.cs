/*
 * Pays for the basket from the customer's account balance. OnInit admits only a non-empty basket,
 * a known customer and the Account payment method, and redirects everything else to the basket. It
 * then builds the checkout breadcrumb trail, metadata and button titles. The balance properties
 * display the current balance, the grand total and the balance left after payment.
 * DoPaymentHandler debits the balance, marks the order pending, dispatches it, clears the basket
 * and moves on to the thank-you page. CancelHandler returns the visitor to the basket.
 */
using System;
using System.Collections.Generic;
using norteNia.BLL.Controls;
using norteNia.BLL.Payment;
using norteNia.BLL.Security;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Customers;
using Core.DBO.Service.Customers;
using Core.DBO.Static;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Common;
using Core.Web.Controls.Layout;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;

namespace Core.Web.Payment
{
	/// <summary>
	/// Summary description for PaymentPage
	/// </summary>
	public class PaymentPage : BaseFrontPage, IBreadCrumbsPage
	{
		/// <summary>
		/// Cache filled lazily by CurrentCustomer; DoPaymentHandler also reads it directly.
		/// </summary>
		private Customer currentCustomer;
		protected Controls.Layout.BreadCrumbs BreadCrumbs;
		protected SpanButton CancelButton;
		protected SpanButton DoPaymentButton;
		private readonly List<norteNia.BLL.Controls.BreadCrumbsItem> path = new List<BreadCrumbsItem>();

		#region Properties

		public Customer CurrentCustomer
		{
			get
			{
				// The customer is looked up only while the cache is empty, so a null result is
				// looked up again on the next access.
				if (currentCustomer == null)
				{
					ISystemUser customerAccount = SecurityController.CurrentUser;

					if (customerAccount != null)
					{
						currentCustomer = CustomerService.Instance.GetCustomerByAccount(customerAccount);
					}
				}
				return currentCustomer;
			}
		}

		public string CurrentBalance
		{
			get
			{
				string balanceText = string.Empty;

				// Without a customer every balance text is an empty string.
				if (CurrentCustomer != null)
				{
					balanceText = UserMoney(CurrentCustomer.Balance);
				}

				return balanceText;
			}
		}

		protected string GrandTotal
		{
			get { return UserMoney(BasketStorage.Instance.GrandTotal); }
		}

		public string EstimatedBalance
		{
			get
			{
				string balanceText = string.Empty;

				if (CurrentCustomer != null)
				{
					decimal? balance = CurrentCustomer.Balance;
					decimal grandTotal = BasketStorage.Instance.GrandTotal;

					// Balance is nullable, so a null balance gives a null difference. With a
					// balance of 100 and a grand total of 30, the estimate is 70.
					balanceText = UserMoney(balance - grandTotal);
				}

				return balanceText;
			}
		}

		protected static bool IsOutOfStockEnabled
		{
			get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.OutOfStockEnabled); }
		}

		public bool IsPaymentByAccountEnabled
		{
			// True only when the site option is on and the basket's payment method is Account.
			get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.AccountPaymentEnabled)
						 && BasketStorage.Instance.PaymentMethod == PaymentTypes.Account; }
		}

		public List<BreadCrumbsItem> Path
		{
			get { return path; }
		}

		#endregion Properties

		#region Methods

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// All three conditions are required, so this page serves account payments only.
			if (BasketStorage.Instance.IsEmpty || CurrentCustomer == null ||
				!PaymentTypes.Account.Equals(BasketStorage.Instance.PaymentMethod))
			{
				// Shopping cart is empty, customer has not been yet selected or payment by account has not been selected.
				Response.Redirect(UrlBuilder.BasketUrl);
			}

			BuildSitePath();
			FillMetadata();

			InitializeButtonTitles();
		}

		/// <summary>
		/// Perform action.
		/// </summary>
		protected void DoPaymentHandler(object sender, EventArgs e)
		{
			// Checked again because the basket or the login can change between page load and
			// postback.
			if (!BasketStorage.Instance.IsEmpty && CurrentCustomer != null)
			{
				// Reduce customer balance
				Customer customer = CurrentCustomer;
				// The balance is debited by the basket grand total and saved before the order is
				// touched. For example, 100 minus 30 leaves 70.
				customer.Balance = currentCustomer.Balance - BasketStorage.Instance.GrandTotal;
				CurrentCustomer.Save();

				// Send order
				BasketStorage.Instance.Order.IsPending = true;
				BasketStorage.Instance.Order.Save();

				IOrderDispatcher orderDispatcher = new OrderDispatcher();
				orderDispatcher.PendOrder(BasketStorage.Instance.Order);

				// Cleared only after PendOrder, because the order is read from BasketStorage up to
				// that point.
				BasketStorage.Clear();

				Response.Redirect(UrlBuilder.ThankYouUrl);
			}
		}

		/// <summary>
		/// Cancel payment.
		/// </summary>
		protected void CancelHandler(object sender, EventArgs e)
		{
			Response.Redirect(UrlBuilder.BasketUrl);
		}

		private void BuildSitePath()
		{
			path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
			path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.BasketHeader, UrlBuilder.BasketUrl));

			// The third crumb depends on login state, pointing either to confirming personal
			// details or to checkout.
			if (CustomerService.Instance.IsCustomerLoggedIn(true))
			{
				path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.ConfirmPersonalDetailsHeader, UrlBuilder.ConfirmPersonalDetailsUrl));
			}
			else
			{
				path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.CheckoutHeader, UrlBuilder.Checkout));
			}

			path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.ConfirmOrderHeader, UrlBuilder.ConfirmOrderUrl));
			path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.SelectPaymentMethodHeader, UrlBuilder.SelectPaymentMethodUrl));
			// The last crumb has no URL because it stands for this page; the trail holds six items
			// in all.
			path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.PaymentByAccountHeader));
		}

		private void FillMetadata()
		{
			Metadata.Title = Config<MetaDataConfig>.Current.PaymentByAccountTitle;
			Metadata.Name = Config<MetaDataConfig>.Current.PaymentByAccountHeader;
		}

		/// <summary>
		/// Initialize values of control titles.
		/// </summary>
		private void InitializeButtonTitles()
		{
			CancelButton.Title = Config<UI>.Current.CancelButtonTitle;
			DoPaymentButton.Title = Config<UI>.Current.DoPaymentButtonTitle;
		}

		#endregion
	}
}
