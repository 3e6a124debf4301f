/*
 * Shows one order to the logged-in customer who owns it, and redirects everyone else to the home
 * page. OnInit sets the page metadata and breadcrumbs, then loads the order and checks who owns
 * it, then sets the button title. LoadCurrentOrder reads the order id from the query string and
 * stores the order on the Details control. CheckOwner then compares that order's customer profile
 * with the current account's profile. The back button returns to the order history.
 */
using System;
using System.Collections.Generic;
using norteNia.BLL.Controls;
using norteNia.BLL.Security;
using norteNia.BLL.Utilities;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using Core.DBO.Service.Customers;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Common;
using Core.Web.Controls.Customers;
using Core.Web.Controls.Layout;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Web;
using Core.Web.Objects.Utility;

namespace Core.Web
{
	/// <summary>
	/// Display customer order summary.
	/// </summary>
	public class OrderDetails : BaseFrontPage, IBreadCrumbsPage
	{
		protected Controls.Layout.BreadCrumbs BreadCrumbs;
		protected OrderDetailsView Details;
		protected SpanButton BackButton;

		/// <summary>
		/// Breadcrumb trail, filled once in OnInit and exposed through Path as required by
		/// IBreadCrumbsPage.
		/// </summary>
		private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

		#region Properties

		public List<BreadCrumbsItem> Path
		{
			get { return path; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// The order is loaded before the button title is set, so the ownership check and its
		/// redirects happen before any control setup that follows.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			FillMetadata();
			BuildSitePath();
			LoadCurrentOrder();

			InitButtonTitles();
		}

		private void BuildSitePath()
		{
			// The trail is Home, then Order history, then this page.
			path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
			path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.OrderHistoryHeader, UrlBuilder.OrderHistoryUrl));
			// The last crumb has no URL because it stands for the current page.
			path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.OrderDetailsHeader));
		}

		private void FillMetadata()
		{
			Metadata.Title = Config<MetaDataConfig>.Current.OrderDetailsTitle;
			Metadata.Name = Config<MetaDataConfig>.Current.OrderDetailsHeader;
		}

		/// <summary>
		/// Set orders summary.
		/// </summary>
		private void LoadCurrentOrder()
		{
			// Check customer
			if (!CustomerService.Instance.IsCustomerLoggedIn(true))
			{
				Response.Redirect(UrlBuilder.Home);
			}

			// Searching for an order
			int orderId = RequestParamParser.InGet(Config<UrlConstants>.Current.OrderIdRequestParam, -1);

			// Only positive ids are looked up, so -1 or 0 leaves Details.CurrentOrder as the
			// control already holds it.
			if (orderId > 0)
			{
				Details.CurrentOrder = Factory<PaymentOrder>.Current.GetByID(orderId);
			}

			// Covers both a bad id and an id with no matching order: the miss is logged at Warn
			// level and the visitor is sent home.
			if (Details.CurrentOrder == null)
			{
				Logger.LogFormat(log4net.Core.Level.Warn, "Unknown order (orderID = {0}.", orderId);
				Response.Redirect(UrlBuilder.Home);
				return;
			}

			// Check current owner
			CheckOwner(orderId);
		}

		/// <summary>
		/// Needs Details.CurrentOrder to be non-null, which LoadCurrentOrder checks before calling
		/// this.
		/// </summary>
		private void CheckOwner(int orderId)
		{
			Customer currentCustomer = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);

			// The order matches only if its customer's ProfileNumber equals the current customer's
			// CustomerProfileID. For example, order profile 12 against customer profile 15 is
			// logged and redirected. A missing customer record is handled the same way.
			if (currentCustomer == null || (Details.CurrentOrder.Customer.ProfileNumber != currentCustomer.CustomerProfile.CustomerProfileID))
			{
				Logger.LogFormat(log4net.Core.Level.Warn, "Customer \"{0}\" want to see foreign order details (orderID = {1}.",
					currentCustomer, orderId);
				Response.Redirect(UrlBuilder.Home);
			}
		}

		protected void BackButtonHandler(object sender, EventArgs e)
		{
			// Returns to the list of all orders.
			Response.Redirect(UrlBuilder.OrderHistoryUrl);
		}

		/// <summary>
		/// Initialize values of control titles.
		/// </summary>
		private void InitButtonTitles()
		{
			BackButton.Title = Config<UI>.Current.BackButtonTitle;
		}

		#endregion
	}
}
