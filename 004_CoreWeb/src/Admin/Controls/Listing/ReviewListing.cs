/*
 * Review listing filtered by search text, by product and by a creation date range.
 */
using System;
using Core.DBO.Entity.Products;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for ReviewListing.
	/// </summary>
	public class ReviewListing : Objects.Controls.CoreListingControl<Core.DBO.Entity.Customers.Review>
	{
		#region Filter Controls
		protected Objects.Controls.FilterTextBox SearchBox;
		protected Objects.Controls.FilterDropDownList ProductFilter;
        protected Objects.Controls.FilterDateRange CreationDateFilter;
		#endregion

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// Reviews are matched on Product.ProductID, and the drop-down lists products by their
			// Title, sorted by Title.
			ProductFilter.PropertyName = "Product.ProductID";
			ProductFilter.TextField = "Title";
			ProductFilter.Factory = Factory<Product>.Current;
			ProductFilter.OrderField = "Title";
		}
	}
}
