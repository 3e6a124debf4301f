/*
 * Exposes a product's details URL, formatted title and thumbnail image URL for the item markup
 * that RelatedProductContainer loads into its rows. Each property returns an empty string while
 * Product is unset, so the markup can evaluate it before or without a product.
 */
namespace Core.Web.Controls.Products
{
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Core.DBO.Entity.Products;
    using Core.Web.Constants;
    using Core.Web.Constants.UI;
    using Core.Web.Objects.Controls;
    using Core.Web.Objects.Upload;
    using Core.Web.Objects.Utility;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Utilities;

    public class RelatedProductItem : FrontControl
    {
        /// <summary>
        /// Gets or sets the product.
        /// </summary>
        public Product Product { get; set; }

        public string DetailsUrl
        {
            get 
            {
                string url = string.Empty;
                if (Product != null)
                {
                    url = UrlBuilder.GetProductDetailsUrl(Product);
                }
                return url;
            }
        }

        public string Title
        {
            get
            {
                string title = string.Empty;
                if (Product != null)
                {
                    // The title goes through TextUtility.FormatText, the same call
                    // SpecialOfferProductRenderer uses for its image alt text.
                    title = TextUtility.FormatText(Product.Title);
                }
                return title;
            }
        }

        public string ImageUrl
        {
            get 
            {
                string imageUrl = string.Empty;
                if (Product != null)
                {
                    // The thumbnail URL is built from the product's ImageName together with the
                    // descriptor's thumbnail image type.
                    imageUrl =
                        ProductImageDescriptor.GetImageUrl(
                            Product.ImageName,
                            ProductImageDescriptor.Instance.ThumbnailImageType);
                }
                return imageUrl;
            }
        }
    }
}
