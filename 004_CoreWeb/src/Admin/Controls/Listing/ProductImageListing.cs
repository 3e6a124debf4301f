using System;
using norteNia.Controls;
using norteNia.DAL.Queries.Expressions;
using Core.DBO;
using Core.DBO.Entity.Products;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for ProductImageListing.
	/// </summary>
	public class ProductImageListing : Objects.Controls.CoreListingControl<ProductImage>, IStatelessControl
	{
		#region Filter Controls
		protected Objects.Controls.FilterTextBox SearchBox;
		#endregion

		/// <summary>
		/// Sets the data retrieving conditions
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void DataRetrievingHandler(object sender, EventArgs e)
		{
			// GetBean is dereferenced without a null check. A product without a primary key leaves
			// the previous condition in place.
			var product = Global.EntityStorage.GetBean<Product>().CurrentItem;
			if (product != null && product.PrimaryKeyValue != null)
			{
				// The property path goes through the Product reference, while the file listing
				// filters on ProductID directly.
				Grid.DefaultCondition = Expression.Equal("Product.ProductID", product.PrimaryKeyValue.Value);
			}
		}

		/// <summary>
		/// Reloads the listing data
		/// </summary>
		public void ForceDataBind()
		{
			RetrieveData();
		}
	}
}
