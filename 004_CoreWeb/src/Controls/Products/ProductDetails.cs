/*
 * Holds the product-details sub-controls: reviews, a file repeater and a preview file repeater. It
 * reads the product from a host page that must implement IProductPage; reading CurrentProduct on
 * any other page throws CustomException.
 */
using Core.DBO.Service.Products;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Upload;
using Core.Web.Objects.Presentation;

using norteNia.DAL.Queries.Orders;
using norteNia.Core.Logging;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using Core.Web.Objects.Utility;

namespace Core.Web.Controls.Products
{
	public class ProductDetails : FrontControl
	{
		protected ProductReviews Reviews;
		protected ProductFileRepeater ProductFileRepeater;
		protected ProductFileRepeater PreviewProductFileRepeater;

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
