/*
 * A repeater control lists the current customer's wish items and handles deleting one of them.
 * Products exposes the products behind the bound WishItem data. OnInit registers DeleteWishItem
 * for the delete-item action and points the result view at the request's action result.
 * DeleteWishItem removes the chosen item, rebinds the list, passes the new list size to a startup
 * script and records a success message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Core.Web.Objects.Controls;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.DBO.Service.WishList;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Products;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.DBO.Entity.WishList;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Customers;
using norteNia.Core.Config.Constants;

namespace Core.Web.Controls.Customers
{
	public partial class WishListRepeater : Core.Web.Controls.Products.BaseProductRepeater
	{
		protected override IEnumerable<Product> Products
		{
			get
			{
				// If DataSource is null or not a WishItem sequence, the cast yields null and an
				// empty list is returned.
				IEnumerable<WishItem> wishItems = Items.DataSource as IEnumerable<WishItem>;
				if (wishItems == null)
				{
					return new List<Product>();
				}
				// Items without a Product are skipped.
				return (from wishItem in wishItems where wishItem.Product != null select wishItem.Product);
			}
		}
		public object DataSource
		{
			get
			{
				return Items.DataSource;
			}
			set
			{
				Items.DataSource = value;
			}
		}
		public Customer CurrentCustomer
		{
			get
			{
				Customer customer = null;
				// The customer stays null when the hosting page does not implement ICustomerPage.
				var customerPage = Page as Objects.Presentation.ICustomerPage;
				if (customerPage != null)
				{
					customer = customerPage.CurrentCustomer;
				}

				return customer;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			AddHandler(Actions.Current.DeleteItemPattern, DeleteWishItem);

			ActionResultView.ActionResultSource = ApplicationInstance.RequestActionResult;
		}

		protected void ItemDataBoundHandler(object sender, RepeaterItemEventArgs e)
		{
			// Header, footer and separator rows carry no data item, so only item rows are
			// rendered.
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				WishItem wishItem = e.Item.DataItem as WishItem;
				if (wishItem != null)
				{
					RenderMainArea(wishItem.Product, e);
					RenderBasketArea(wishItem.Product, e);
				}
			}
		}

		protected void DeleteWishItem(Dictionary<string, string> actionArgs)
		{
			int wishItemID;
			// Nothing happens when there is no customer or the index parameter is missing or not
			// an integer.
			if (CurrentCustomer != null && actionArgs.ContainsKey(Actions.Current.IndexActionParameter) && int.TryParse(actionArgs[Actions.Current.IndexActionParameter], out wishItemID))
			{
				// Combining the ID with the customer's wish-list condition limits the delete to
				// rows in this customer's own list.
				Factory<WishItem>.Current.Delete(Expression.And(Expression.Equal(WishItem.PWishItemID, wishItemID), WishItemService.Instance.BuildCustomerWishListCondition(CurrentCustomer)));
				// Rebinding after the delete keeps the removed item from being rendered.
				DataBind();
				if (CurrentCustomer != null)
				{
					int wishListSize = WishItemService.Instance.GetWishListSize(CurrentCustomer);
					// The size fills the template; with 3 items remaining, 3 is formatted into it.
					RegisterStartUpScript(Config<JSConstants>.Current.UpdateWishListSize, string.Format(Config<JSConstants>.Current.WishListSizeUpdateTemplate, wishListSize));
				}

				ApplicationInstance.RequestActionResult.ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success, norteNia.Core.Config.Constants.Config<Messages>.Current.WishListItemDeletedSuccess);
			}
		}
		
	}
}
