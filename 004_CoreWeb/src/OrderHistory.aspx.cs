/*
 * Lists the logged-in customer's orders, newest first. OnInit sets the page metadata and a
 * two-level breadcrumb trail, then sends visitors who are not logged in to the home page. For a
 * logged-in customer it queries PaymentOrder records by that customer's profile id and hands them
 * to the OrdersSummary list control. The update button's title is then taken from the UI config.
 */
using System;
using System.Collections.Generic;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Security;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using Core.DBO.Service.Customers;
using Core.Web.Constants.UI;
using Core.Web.Controls.Common;
using Core.Web.Controls.Customers;
using Core.Web.Controls.Layout;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;

namespace Core.Web
{
	/// <summary>
	/// Display customer order history.
	/// </summary>
	public class OrderHistory : BaseFrontPage, IBreadCrumbsPage
	{
		protected Controls.Layout.BreadCrumbs BreadCrumbs;
		protected UpdatePanel OrdersUpdatePanel;
		protected OrderList OrdersSummary;
		protected SpanButton UpdateButton;

		private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

		#region Properties

		public List<BreadCrumbsItem> Path
		{
			get { return path; }
		}

		#endregion Properties

		#region Methods

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			FillMetadata();
			BuildSitePath();

			// Visitors who are not logged in go to the home page.
			if (!CustomerService.Instance.IsCustomerLoggedIn(true))
			{
				Response.Redirect(UrlBuilder.Home);
			}

			Customer customer = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);
			// If the account has no customer record, OrdersSummary.Orders is not assigned.
			if (customer != null)
			{
				// Filters on the order's customer profile, the same link OrderDetails uses to
				// check ownership.
				ICriterion criterion = Expression.Equal("CustomerProfile.CustomerProfileID", customer.CustomerProfile.CustomerProfileID);
				// A descending sort on PostedDate puts the most recent order first.
				IOrderExpression orderexpr = Order.Desc("PostedDate");

				OrdersSummary.Orders = Factory<PaymentOrder>.Current.GetItems(criterion, orderexpr);
			}

			InitButtonTitles();
		}

		private void BuildSitePath()
		{
			path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
			path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.OrderHistoryHeader));
		}

		private void FillMetadata()
		{
			Metadata.Title = Config<MetaDataConfig>.Current.OrderHistoryTitle;
			Metadata.Name = Config<MetaDataConfig>.Current.OrderHistoryHeader;
		}

		/// <summary>
		/// Initialize values of control titles.
		/// </summary>
		private void InitButtonTitles()
		{
			UpdateButton.Title = Config<UI>.Current.UpdateButtonTitle;
		}

		#endregion
	}
}
