/*
 * Holds the product reviews area and reads its product from an IProductPage host. Any other page
 * makes CurrentProduct throw CustomException.
 */
using Core.DBO.Service.Products;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Presentation;

using norteNia.Core.Logging;
using norteNia.DAL.Queries.Orders;

namespace Core.Web.Controls.Products
{
	public class ProductReviews : FrontControl
	{
		protected Core.DBO.Entity.Products.Product CurrentProduct
		{
			get
			{
				IProductPage page = this.Page as IProductPage;
				if (page == null)
					throw new CustomException("Page should implement IProductPage interface.");

				return page.CurrentProduct;
			}
		}
	}
}
