using System;
using Core.Web.Admin.PageElements;
using Core.DBO.Entity.Products;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Represents a control which holds the files uploaded for a product
	/// </summary>
	public class ProductFileListing : Objects.Controls.CoreListingControl<ProductFile>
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
			// GetBean is dereferenced without a null check, so a Product bean must be registered
			// before data is retrieved.
			var product = Global.EntityStorage.GetBean<Product>().CurrentItem;
			// For a new product that has no key yet, the condition is left unchanged rather than
			// set.
			if (product != null && product.PrimaryKeyValue != null)
			{
				Grid.DefaultCondition = norteNia.DAL.Queries.Expressions.Expression.Equal("ProductID", product.PrimaryKeyValue.Value);
			}
		}
	}
}
