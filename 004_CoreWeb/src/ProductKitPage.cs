/*
 * Serves the details page of a product kit: the kit is looked up from the product URL parameter,
 * and a KitAssembly built for it is kept in session so the customer's choices persist across
 * postbacks. OnInit decides whether to rebuild that assembly, then fills the breadcrumb path and
 * metadata, sets the wish-list flag and binds the master page's related products area. The stock,
 * price and customisation properties read from the session assembly and fall back to false, an
 * empty string or zero when there is none. Kit, category and customer are each loaded on first
 * access and cached in fields for the request, and an unknown kit URL ends the request with a 404.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Products;
using Core.Web.Constants;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping.ProductKits;
using Core.Web.Objects.Security;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL.Utilities;
using Core.DBO.Service.Categories;
using Core.DBO.Service.Customers;
using Core.DBO.Service.ProductKits;
using Core.DBO.Service.WishList;
using Core.DBO.Entity.Customers;

namespace Core.Web
{
    /// <summary>
    /// The product-page members are answered from the kit's own Product and from the session
    /// assembly rather than from product stock data.
    /// </summary>
    public class ProductKitPage : BaseFrontPage, IProductKitPage, IProductPage, ICategoryPage, ICustomerPage, IBreadCrumbsPage
    {
        #region fields

        private ProductKit currentKit;
        private Category currentCategory;
        private Customer currentCustomer;
        /// <summary>
        /// Set in OnInit only when a customer is signed in and stays false otherwise;
        /// ShowAddToWishList also requires a customer, so the false default never shows the link to
        /// an anonymous visitor.
        /// </summary>
        private bool isInWishList;

        protected Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;
        protected Core.Web.Controls.Products.ProductAverageRating AverageRating;
        protected Core.Web.Controls.Products.ProductShortDetails ShortDetails;
        protected Core.Web.Controls.ProductKits.ProductKitDetails Details;

        #endregion

        #region properties

        public ProductKit CurrentKit
        {
            // First access runs GetCurrentProductKit, which throws a 404 HttpException when the
            // URL names no kit, so any member that touches the kit can end the request.
            get { return currentKit ?? (currentKit = GetCurrentProductKit()); }
        }

        public KitAssembly CurrentAssembly
        {
            // One session slot holds the assembly for whichever kit was last built; opening
            // another kit in the same session replaces it, which ShouldBuildAssembly detects by
            // comparing kit IDs.
            get { return Session[Config<SessionKeys>.Current.CurrentKitAssembly] as KitAssembly; }
            set { Session[Config<SessionKeys>.Current.CurrentKitAssembly] = value; }
        }

        public Product CurrentProduct
        {
            // Metadata, breadcrumbs and the wish-list check all use this product of the kit.
            get { return CurrentKit.Product; }
        }

        public bool InStock
        {
            get
            {
                // Until an assembly exists, as on a postback with nothing in session, the page
                // reports not in stock; the next three properties fall back the same way to an
                // empty string, zero and zero.
                bool inStock = false;

                if (CurrentAssembly != null)
                {
                    inStock = CurrentAssembly.InStock;
                }

                return inStock;
            }
        }

        public string Availability
        {
            get
            {
                string availability = string.Empty;

                if (CurrentAssembly != null)
                {
                    availability = CurrentAssembly.Availability;
                }

                return availability;
            }
        }

        public int MaxAvailableQuantity
        {
            get
            {
                int maxAvailableQuantity = 0;

                if (CurrentAssembly != null)
                {
                    maxAvailableQuantity = CurrentAssembly.MaxAvailableQuantity;
                }

                return maxAvailableQuantity;
            }
        }

        public decimal Price
        {
            get
            {
                decimal price = 0;

                if (CurrentAssembly != null)
                {
                    price = CurrentAssembly.Price;
                }

                return price;
            }
        }

        public bool IsCustomizable
        {
            get
            {
                bool isCustomizable = false;

                if (CurrentAssembly != null)
                {
                    isCustomizable = CurrentAssembly.IsCustomizable;
                }

                return isCustomizable;
            }
        }

        public Category CurrentCategory
        {
            get { return currentCategory ?? (currentCategory = GetCurrentCategory()); }
        }

        public Customer CurrentCustomer
        {
            get
            {
                // Looked up once per request for a signed-in user; for an anonymous visitor the
                // field stays null and every access returns null.
                if (currentCustomer == null && norteNia.BLL.Security.SecurityController.CurrentUser != null)
                {
                    currentCustomer = CustomerService.Instance.GetCustomerByAccount(norteNia.BLL.Security.SecurityController.CurrentUser);
                }

                return currentCustomer;
            }
        }

        public List<BreadCrumbsItem> Path
        {
            get { return path; }
        }

        public bool ShowAddToWishList
        {
            get
            {
                // Needs both a signed-in customer and a product not yet in that customer's wish
                // list.
                return CurrentCustomer != null && !isInWishList;
            }
        }

        /// <summary>
        /// On postback true only when the stored assembly belongs to another kit, so choices made in
        /// earlier postbacks survive. A plain request rebuilds the assembly when there is none or it
        /// belongs to another kit.
        /// </summary>
        bool ShouldBuildAssembly
        {
            get
            {
                bool shouldBuildAssembly = false;

                // Example: a postback with no assembly in session returns false here, so nothing
                // is built and the stock and price properties report their defaults; only a stored
                // assembly for a different kit ID gets past this test.
                if (IsPostBack && (CurrentAssembly == null || CurrentAssembly.Kit == null || CurrentAssembly.Kit.ProductKitID == CurrentKit.ProductKitID))
                {
                    return false;
                }

                // A first request with no usable stored assembly builds a new one.
                if (CurrentAssembly == null || CurrentKit == null || CurrentAssembly.Kit == null)
                {
                    return true;
                }

                if (CurrentAssembly.Kit.ProductKitID != CurrentKit.ProductKitID)
                {
                    return true;
                }

                // Reached only when the stored assembly already belongs to this kit, so the
                // existing one is reused.
                return shouldBuildAssembly;
            }
        }

        #endregion
        
        #region constructor

        public ProductKitPage()
        {

        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Building here replaces the session assembly, discarding choices made for any
            // previously opened kit.
            if (ShouldBuildAssembly)
            {
                BuildCurrentAssembly();
            }

            BuildSitePath();
            FillMetadata();

            if (CurrentCustomer != null)
            {
                isInWishList = WishItemService.Instance.IsInWishList(CurrentCustomer, CurrentProduct);
            }

            // The master's related products area lists the products related to this one.
            Site site = Master as Site;
            // The master is cast to Site; under any other master the related products area is left
            // unbound.
            if (site != null)
            {
                site.RelatedProductsArea.DataBind();
            }
        }

        #region constructor methods

        ProductKit GetCurrentProductKit()
        {
            ProductKit productKit = null;
            // An empty or missing parameter skips the lookup and falls through to the 404 below.
            string urlName = RequestParamParser.InGet(Config<Core.Web.Constants.UrlConstants>.Current.ProductUrlRequestParamName, String.Empty);

            if (!String.IsNullOrEmpty(urlName))
            {
                productKit = ProductKitService.Instance.GetByUrl(urlName);
            }

            if (productKit == null)
            {
                throw new HttpException(404, string.Format("Product kit can not be found (url = \"{0}\").", urlName));
            }

            return productKit;
        }

        protected void BuildCurrentAssembly()
        {
            // A new builder is made on each call, and the result is stored in session through the
            // CurrentAssembly setter.
            IKitAssemblyBuilder builder = new KitAssemblyBuilder();
            KitAssembly currentAssembly = builder.BuildAssembly(CurrentKit);
            CurrentAssembly = currentAssembly;
        }

        private Category GetCurrentCategory()
        {
            Category currentCategory = null;
            // The category is optional: a missing parameter or an unknown URL leaves it null, and
            // the breadcrumb path then omits the category step.
            string urlName = RequestParamParser.InGet(Config<Core.Web.Constants.UrlConstants>.Current.CategoryUrlRequestParamName, String.Empty);
            if (!String.IsNullOrEmpty(urlName))
            {
                currentCategory = CategoryService.Instance.GetByUrl(urlName);
            }

            return currentCategory;
        }

        #endregion constructor methods

        #region init methods

        private void FillMetadata()
        {
            // The product's own values are set before the default-filling call, which receives the
            // already-populated metadata.
            Metadata.Title = CurrentProduct.MetaTitle;
            Metadata.Description = CurrentProduct.MetaDescription;
            Metadata.Keywords = CurrentProduct.MetaKeywords;
            
            MetaDataUtility.FillDefaultMetaData(Metadata, CurrentProduct);
        }

        /// <summary>
        /// Filled once per request by BuildSitePath and exposed through Path.
        /// </summary>
        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

        private void BuildSitePath()
        {
            // Example: with a category parameter the path is home, category, product (three
            // items); without one it is home, product.
            path.Add(new BreadCrumbsItem(Core.Web.Objects.Presentation.ContentPageManager.Default.Header, UrlBuilder.Home));

            if (CurrentCategory != null)
            {
                path.Add(new BreadCrumbsItem(CurrentCategory.Name, UrlBuilder.GetCategoryUrl(CurrentCategory)));
            }

            // The last crumb links to the details URL built from the kit's product.
            path.Add(new BreadCrumbsItem(CurrentProduct.Title, UrlBuilder.GetProductDetailsUrl(CurrentProduct)));
        }

        #endregion
    }
}
