/*
 * Shows a paged, sortable product list with top and bottom paginators, a sort changer and a
 * page-size changer. OnInit wires all three to this control and fills their options from
 * configuration. The host page supplies page URLs through IPageableUrlProvider and the current
 * page number through IPageablePage. When the base class binds, the binding event first copies the
 * page number into CurrentPage. After binding, the loaded products go to the repeater, but only
 * when there are some.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Common;
using Core.Web.Objects.Presentation;

using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Orders;

namespace Core.Web.Controls.Products
{
	public class DefaultProductsListing : PageableProductListingControl
	{
		protected DefaultLinkPaginator TopPaginator;
		protected SortChanger ProductsSortChanger;
		protected ProductRepeater ProductRepeater;
		protected DefaultLinkPaginator BottomPaginator;
		protected PageSizeChanger PageSizeControl;

		/// <summary>
		/// Goes straight through to the repeater, so setting it to null (as ManufacturerProducts
		/// does) clears the category the repeater holds.
		/// </summary>
		public Core.DBO.Entity.Categories.Category CurrentCategory
		{
			get { return ProductRepeater.CurrentCategory; }
			set { ProductRepeater.CurrentCategory = value; }
		}

		public bool HasProducts
		{
			get { return Products != null && Products.Count > 0; }
		}


		/// <summary>
		/// Returns an empty string rather than throwing when the host page cannot build page URLs,
		/// so paginator links come out blank instead of failing.
		/// </summary>
		public override string GetPageUrl(int pageNumber)
		{
			IPageableUrlProvider pageable = this.Page as IPageableUrlProvider;
			if (pageable == null)
				return string.Empty;
			return pageable.GetPageUrl(pageNumber);
		}

		#region Init

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// These handlers are attached in OnInit, before any binding, so CurrentPage is set
			// before products load and the repeater is filled only afterwards.
			ProductsBinding += ProductsBindingHandler;
			ProductsBinded += ProductsBindedHandler;
			// Both paginators and the sort changer get this control as their target, so a page or
			// sort change on any of them acts on this one listing.
			TopPaginator.PageableControl = this;
			BottomPaginator.PageableControl = this;
			ProductsSortChanger.SortableControl = this;

			InitializePageSizeControl();
			InitializeSortChanger();
		}

		private void ProductsBindingHandler(object sender, EventArgs e)
		{
			// Page 0 is used when the host page does not implement IPageablePage.
			CurrentPage = GetCurrentPageNumber();
		}

		private void ProductsBindedHandler(object sender, EventArgs e)
		{
			// With no products the repeater's DataSource is left unset, so it renders no items.
			if (HasProducts)
				ProductRepeater.DataSource = Products;
		}

		private void InitializeSortChanger()
		{
			// Each key is a configured display label and each value is the ORDER BY it selects,
			// giving four variants: price and title, each ascending or descending.
			ProductsSortChanger.SortingVariants[Config<UI>.Current.ProductSortByPriceAsc] =
				norteNia.DAL.Queries.Orders.Order.Asc("Price");
			ProductsSortChanger.SortingVariants[Config<UI>.Current.ProductSortByPriceDesc] =
				norteNia.DAL.Queries.Orders.Order.Desc("Price");
			ProductsSortChanger.SortingVariants[Config<UI>.Current.ProductSortByTitleAsc] =
				norteNia.DAL.Queries.Orders.Order.Asc("Title");
			ProductsSortChanger.SortingVariants[Config<UI>.Current.ProductSortByTitleDesc] =
				norteNia.DAL.Queries.Orders.Order.Desc("Title");

			ProductsSortChanger.DefaultSorting = Config<UI>.Current.ProductSortByPriceDesc;
		}

		private void InitializePageSizeControl()
		{
			PageSizeControl.AvailableSizes.AddRange(Config<Constants.Constants>.Current.ProductListingPageSizes);
			// The default page size comes from global settings, with the configured category page
			// size passed to GetItemsPerPageValue.
			PageSizeControl.DefaultSize = DBO.Static.GlobalSettingsCollection.Instance.GetItemsPerPageValue(
							Config<Constants.Constants>.Current.DefaultCategoryPageSize);
			PageSizeControl.PageableControl = this;
		}

		protected int GetCurrentPageNumber()
		{
			int pageNumber = 0;
			IPageablePage pager = this.Page as IPageablePage;
			if (pager != null)
				pageNumber = pager.CurrentPage;
			return pageNumber;
		}

		#endregion

		protected string GetProductsTotalText()
		{
			// Picks the singular template only when Count is exactly 1. For Count 3,
			// TotalProductsTemplate is formatted with 3; a count of 0 also uses the plural
			// template.
			string template = Count == 1 ? Config<UI>.Current.TotalSingleProductTemplate : 
				Config<UI>.Current.TotalProductsTemplate;
			return string.Format(template, Count);
		}
	}
}
