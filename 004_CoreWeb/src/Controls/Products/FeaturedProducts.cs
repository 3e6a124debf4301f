/*
 * Sets up a listing of featured products. In OnInit it caps the item count from configuration,
 * builds the featured-product filter from the customer's attribute values, and asks for random
 * ordering, so both the selection and the order can differ from one request to the next.
 * FeaturedProductRenderer does the drawing.
 */
using System;

using Core.DBO.Service.Products;
using Core.Web.Constants.UI;
using Core.Web.Controls.Products.Renderers;
using Core.Web.Objects.Shopping;

using norteNia.Core.Config.Constants;
using norteNia.Controls.Renderers;
using norteNia.DAL.Queries.Orders;

namespace Core.Web.Controls.Products
{
	public class FeaturedProducts : ProductsListingControl
	{
		/// <summary>
		/// One renderer instance per control, returned by DefaultRenderer.
		/// </summary>
		private readonly IProductListingRenderer defaultRenderer = new FeaturedProductRenderer();

		public override IControlRenderer DefaultRenderer
		{
			get { return defaultRenderer; }
		}

		#region Init

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			MaxItemsCount = Config<Constants.Constants>.Current.FeaturedProductsPerPageCount;
			FilterExpression = ProductService.Instance.BuildFeaturedProductCondition(AttributeValuesStorage.Instance.CustomerAttributeValues);
			Order = norteNia.DAL.Queries.Orders.Order.Random();
		}

		#endregion
	}
}
