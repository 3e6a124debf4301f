/*
 * Holds the kit details control's child controls and exposes the current product and kit, read
 * from the hosting page through IProductPage and IProductKitPage respectively.
 */
using Core.DBO.Entity.Products;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Service.Products;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;
using norteNia.Core.Logging;

namespace Core.Web.Controls.ProductKits
{
    /// <summary>
    /// Represents page with product information.
    /// </summary>
    public class ProductKitDetails : FrontControl
    {
        protected ProductKitAsseblyEditor AsseblyEditor;
        protected Core.Web.Controls.Products.ProductReviews Reviews;
        protected Core.Web.Controls.Products.ProductFileRepeater ProductFileRepeater;
        protected Core.Web.Controls.Products.ProductFileRepeater PreviewProductFileRepeater;

        protected Product CurrentProduct
        {
            get
            {
                // Each read of either property casts the page again and throws CustomException
                // when the cast fails. Both properties must therefore be used only on pages of the
                // right type.
                var page = this.Page as IProductPage;

                if (page == null)
                {
                    throw new CustomException("Page should implement IProductPage interface.");
                }

                return page.CurrentProduct;
            }
        }

        protected ProductKit CurrentKit
        {
            get
            {
                IProductKitPage page = this.Page as IProductKitPage;

                if (page == null)
                {
                    throw new CustomException("Page should implement IProductPage interface.");
                }

                return page.CurrentKit;
            }
        }
    }
}
