/*
 * Renders one product row in the search results and decides, in OnPreRender, what its buy link
 * does: kits get a link to the kit page, purchasable products get a script that adds them to the
 * basket, and anything else has the buy area hidden. DatabaseItemRequired returns true, so the
 * listing supplies the product entity that CurrentProduct exposes. For the price, it looks up the
 * first IKitAssemblyItemProvider control on the page and prefers that provider's kit price over
 * the price stored on the indexed document.
 */
namespace Core.Web.Controls.SearchResult.SearchResultRepeaterItems
{
    using Core.BLL.Searching.SearchResults;
    using Core.DBO.Entity.Products;
    using Core.DBO.Service.Products;
    using Core.Web.Objects.Controls;
    using Core.Web.Objects.Presentation;
    using Core.Web.Objects.Shopping.ProductKits;
    using Core.Web.Objects.Upload;
    using Core.Web.Objects.Utility;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Utilities;
    using norteNia.Controls.Utilities;
    using System.Web.UI.HtmlControls;
    using norteNia.Controls;
    using Core.Web.Constants.UI;

    using UI = norteNia.Core.Config.Constants.Config<Core.Web.Constants.UI.UI>;
    using JSC = norteNia.Core.Config.Constants.Config<Core.Web.Constants.JSConstants>;

    public class ProductSearchResultRepeaterItem : SearchResultRepeaterItem
    {
        protected HtmlAnchor BuyLink;
        protected HtmlGenericControl BuyArea;
        protected HtmlGenericControl BuyDisabledArea;
        protected HtmlImage Image;
        protected HtmlGenericControl BuyAndPriceArea;
        private IKitAssemblyItemProvider kitAssemblyItemProvider;
    

        #region Properties

        /// <summary>
        /// Null when no database item was supplied or it is not a Product, in which case
        /// OnPreRender leaves the buy area as the markup sets it.
        /// </summary>
        public Product CurrentProduct
        {
            get { return DatabaseItem as Product; }
        }     
        
        public override bool DatabaseItemRequired
        {
            get
            {
                return true;
            }
        }

        #region Strings

        private string AddToBasketScript
        {
            get
            {
                // The template's positional placeholders must follow this argument order: product
                // ID, basket service URL, basket view template URL, basket content template URL.
                return string.Format(JSC.Current.BuyProductTemplate
                    , CurrentProduct.ProductID
                    , UrlBuilder.BasketServiceUrl
                    , UrlBuilder.BasketViewTemplateUrl
                    , UrlBuilder.BasketContentTemplateUrl);
            }
        }

        private string RedirectToKitPageScript
        {
            get
            {
                // Builds a script that sets the document location to the kit details URL of this
                // product.
                return js.JavascriptPrefix + string.Format(js.DocumentLocationPattern, UrlBuilder.GetProductKitDetailsUrl(CurrentProduct));
            }
        }

        /// <summary>
        /// False for kits and for a missing product. Otherwise buying is allowed when stock is
        /// unlimited or the quantity is positive, so Limited true with Quantity 0 gives false.
        /// </summary>
        private bool BuyEnabled
        {
            get
            {
                var buyEnabled = false;

                if (CurrentProduct != null && !CurrentProduct.IsKit)
                {
                    var availability = ProductService.Instance.GetAvailability(CurrentProduct);
                    buyEnabled = !availability.Limited || availability.Quantity > 0;
                }

                return buyEnabled;
            }
        }

        protected string Price
        {
            get
            {
                decimal? currentPrice = null;

                // A kit assembly found for this item takes precedence over the document's price.
                // With neither, an empty string is returned.
                if (CurrentKitAssembly != null)
                {
                    currentPrice = CurrentKitAssembly.Price;
                }
                else if (Document.Item.Price.HasValue)
                {                    
                    currentPrice = Document.Item.Price;
                }

                if (currentPrice.HasValue)
                {
                    return UserMoney(currentPrice);
                }

                return string.Empty;
            }
        }

        protected string ShortDescription
        {
            get
            {
                return TextUtility.FormatText(Document.Item.ShortDescription, 20);
            }
        }

        protected string ThumbnailImageUrl
        {
            get
            {
                string imageName = Document.Item.ImageName;

                if (string.IsNullOrEmpty(imageName))
                {
                    // A document with no image name falls back to a fixed placeholder image name.
                    imageName = "noimage.png";
                }

                return ProductImageDescriptor.Instance.GetListingImageUrl(imageName);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Found lazily and kept in the field once found; only the first matching control is used.
        /// When none exists the field stays null and the search is repeated on every access.
        /// </summary>
        private IKitAssemblyItemProvider KitAssemblyItemProvider
        {
            get
            {
                if (this.kitAssemblyItemProvider == null)
                {
                    var kitAssemblyItemProviders = PageManager.GetControls<IKitAssemblyItemProvider>(this.Page);
                    if (!ArrayUtility.IsNullOrEmpty(kitAssemblyItemProviders))
                    {
                        this.kitAssemblyItemProvider = kitAssemblyItemProviders[0];
                    }
                }

                return this.kitAssemblyItemProvider;
            }
        }

        private KitAssembly CurrentKitAssembly
        {
            get
            {
                // Returns null when there is no provider or the document or its item is missing,
                // so Price falls back to the document price.
                if (KitAssemblyItemProvider == null || Document == null || Document.Item == null) return null;

                return KitAssemblyItemProvider.GetKitAssembly(Document.Item.ID);
            }
        }

        #endregion
        #endregion

        #region Overrides
        /// <summary>
        /// Runs after data binding, so Document and DatabaseItem are already set. Kits are checked
        /// first, and BuyEnabled also excludes kits. For kits HRef is set to the void value so that
        /// navigation happens only through the click script.
        /// </summary>
        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);

            if (CurrentProduct == null)
            {
                return;
            }

            if (CurrentProduct.IsKit)
            {
                BuyArea.Visible = true;
                BuyLink.Attributes[js.ClickEvent] = RedirectToKitPageScript;
                BuyLink.InnerHtml = UI.Current.ViewKit;
                BuyLink.HRef = js.Void;
            }
            else if (BuyEnabled)
            {
                BuyArea.Visible = true;
                BuyLink.Attributes[js.ClickEvent] = AddToBasketScript;
                BuyLink.InnerHtml = UI.Current.BuyButtonTitle;
            }
            else
            {
                BuyArea.Visible = false;
            }
            
        }

        #endregion        
    }
}
