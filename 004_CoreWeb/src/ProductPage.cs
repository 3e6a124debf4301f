/*
 * Serves the details page of an ordinary product found by its URL parameter, turning away other
 * product types by redirecting kits, gift vouchers and subscriptions to their own pages and
 * answering an unknown URL with a 404. OnInit first runs the subscription security check, then
 * builds the breadcrumb path, copies metadata, computes the stock figures, sets the wish-list flag
 * and binds the master page's related products area. Product, category and customer are loaded on
 * first access and cached in fields for the request, while stock quantity and availability text
 * are computed once in OnInit and then served from fields.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using Core.Web.Constants;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Security;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL.Controls;
using norteNia.BLL.Utilities;
using norteNia.Core.Config.Constants;
using Core.DBO.Service.Categories;
using Core.DBO.Service.Customers;
using Core.DBO.Service.Products;
using Core.DBO.Service.WishList;
using Core.DBO.Entity.Customers;

namespace Core.Web
{
    public class ProductPage : BaseFrontPage, IProductPage, ICategoryPage, ICustomerPage, IBreadCrumbsPage
    {
        #region fields

        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();
        private Customer currentCustomer;
        private Product currentProduct;
        private Category currentCategory;

        /// <summary>
        /// This field and the next are set only by UpdateStockDetails during OnInit; before that
        /// they hold null and zero.
        /// </summary>
        private string availability;
        private int maxAvailableQuantity;
        private bool isInWishList;

        protected Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;
        protected Core.Web.Controls.Products.ProductAverageRating AverageRating;
        protected Core.Web.Controls.Products.ProductShortDetails ShortDetails;
        protected Core.Web.Controls.Products.ProductDetails Details;

        #endregion

        #region properties

        public Product CurrentProduct
        {
            get
            {
                return currentProduct ?? (currentProduct = GetCurrentProduct());
            }
        }

        public bool InStock
        {
            // Derived from the computed quantity, whereas the Availability text comes from the
            // product's own stock flags, so the two rest on different data.
            get { return this.MaxAvailableQuantity > 0; }
        }

        public string Availability
        {
            get { return this.availability; }
        }

        public int MaxAvailableQuantity
        {
            get { return this.maxAvailableQuantity; }
        }

        public decimal Price
        {
            get
            {
                // Taken straight from the product; there is no assembly-based pricing as on the
                // kit page.
                return this.CurrentProduct.Price;
            }
        }

        public Category CurrentCategory
        {
            get
            {
                return currentCategory ?? (currentCategory = GetCurrentCategory());
            }
        }

        public List<BreadCrumbsItem> Path
        {
            get { return this.path; }
        }

        public Customer CurrentCustomer
        {
            get
            {
                if (currentCustomer == null && norteNia.BLL.Security.SecurityController.CurrentUser != null)
                {
                    currentCustomer = CustomerService.Instance.GetCustomerByAccount(norteNia.BLL.Security.SecurityController.CurrentUser);
                }

                return currentCustomer;
            }
        }

        public bool ShowAddToWishList
        {
            get
            {
                return CurrentCustomer != null && !isInWishList;
            }
        }

        #endregion

        #region constructor

        public ProductPage()
        {
            
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // This is the first access to CurrentProduct, so the lookup, its 404 and its type
            // redirects happen here, before any other step.
            SubscriptionSecurityChecker.Instance.ValidateProductRequest(this.CurrentProduct, this.CurrentCategory, this.Context); 

            this.BuildSitePath();
            this.FillMetadata();
            this.UpdateStockDetails();

            if (CurrentCustomer != null)
            {
                // Checked once per request and only for a signed-in customer; ShowAddToWishList
                // reads the stored result.
                isInWishList = WishItemService.Instance.IsInWishList(CurrentCustomer, CurrentProduct);
            }

            // The master's related products area lists the products related to this one.
            Site site = Master as Site;
            if (site != null)
            {
                site.RelatedProductsArea.DataBind();
            }
        }

        private Product GetCurrentProduct()
        {
            Product product = null;
            string urlName = RequestParamParser.InGet(Config<Core.Web.Constants.UrlConstants>.Current.ProductUrlRequestParamName, String.Empty);

            if (!String.IsNullOrEmpty(urlName))
            {
                product = ProductService.Instance.GetByUrl(urlName);
            }

            if (product == null)
            {
                throw new HttpException(404, string.Format("Product can not be found (url = \"{0}\").", urlName));
            }

            // Response.Redirect with only a URL ends the response, so a kit, gift voucher or
            // subscription never returns from here; the checks run in order, so a product flagged
            // as both a kit and a voucher goes to the kit page.
            if (product.IsKit)
            {
                Response.Redirect(UrlBuilder.GetProductKitDetailsUrl(product));
            }

            if (product.IsGiftVoucher)
            {
                Response.Redirect(UrlBuilder.GetGiftVoucherDetailsUrl(product));
            }

            if (product.IsSubscription)
            {
                Response.Redirect(UrlBuilder.GetSubscriptionDetailsUrl(product));
            }

            return product;
        }

        private Category GetCurrentCategory()
        {
            Category currentCategory = null;
            // The category is optional: a missing parameter or an unknown URL leaves it null and
            // the category crumb is skipped.
            string urlName = RequestParamParser.InGet(Config<UrlConstants>.Current.CategoryUrlRequestParamName, String.Empty);

            if (!String.IsNullOrEmpty(urlName))
            {
                currentCategory = CategoryService.Instance.GetByUrl(urlName);
            }

            return currentCategory;
        }

        private void FillMetadata()
        {
            Metadata.Title = CurrentProduct.MetaTitle;
            Metadata.Description = CurrentProduct.MetaDescription;
            Metadata.Keywords = CurrentProduct.MetaKeywords;

            MetaDataUtility.FillDefaultMetaData(Metadata, CurrentProduct);
        }

        private void BuildSitePath()
        {
            path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));

            if (CurrentCategory != null)
            {
                path.Add(new BreadCrumbsItem(CurrentCategory.Name, UrlBuilder.GetCategoryUrl(CurrentCategory)));
            }

            // Example: with a category the path is home, category, product; without one it is
            // home, product.
            path.Add(new BreadCrumbsItem(CurrentProduct.Title, UrlBuilder.GetProductDetailsUrl(CurrentProduct)));
        }

        private void UpdateStockDetails()
        {
            // The two updates read separate data and do not depend on each other's results.
            UpdateAvailableQuantity();
            UpdateAvailability();
        }

        private void UpdateAvailableQuantity()
        {
            // Reset first so a product with no availability record reports zero, which makes
            // InStock false.
            maxAvailableQuantity = 0;
            ProductAvailability availability = ProductService.Instance.GetAvailability(CurrentProduct);

            if (availability != null)
            {
                // Limited stock subtracts what the visitor already has in the basket: 10 available
                // with 3 in the basket gives 7, and 2 available with 5 in the basket gives -3,
                // which InStock also treats as out of stock.
                if (availability.Limited)
                {
                    int quantityInShoppingBasket = BasketStorage.Instance.GetQuantity(CurrentProduct);
                    maxAvailableQuantity = availability.Quantity - quantityInShoppingBasket;
                }
                else
                {
                    // Unlimited stock is capped at the configured maximum instead.
                    maxAvailableQuantity = Config<Core.Web.Constants.Constants>.Current.MaxProductQunatity;
                }
            }
        }

        private void UpdateAvailability()
        {
            // The text depends on the product's OutOfStock flag, Quantity and StockPeriod, not on
            // the computed maximum quantity.
            availability = string.Empty;

            if (CurrentProduct != null)
            {
                // Not flagged out of stock: a positive Quantity gives the in-stock text, and zero
                // or less gives the out-of-stock text.
                if (CurrentProduct.OutOfStock == false)
                {
                    if (CurrentProduct.Quantity > 0)
                    {
                        availability = Config<Core.Web.Constants.UI.UI>.Current.InStock;
                    }
                    else
                    {
                        availability = Config<Core.Web.Constants.UI.UI>.Current.OutOfStock;
                    }
                }
                else
                {
                    // Flagged out of stock with a stock period: the period's name is inserted into
                    // the configured template; with no period the out-of-stock text is used.
                    if (CurrentProduct.StockPeriod != null)
                    {
                        availability = string.Format(Config<Core.Web.Constants.UI.UI>.Current.InStockPeriodTemplate, CurrentProduct.StockPeriod.Name);
                    }
                    else
                    {
                        availability = Config<Core.Web.Constants.UI.UI>.Current.OutOfStock;
                    }
                }
            }
        }
    }
}
