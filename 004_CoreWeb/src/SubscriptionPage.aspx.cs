/*
 * A detail page for a subscription product. Product and category are loaded lazily from the query
 * string through their properties. OnInit builds the breadcrumb trail and then the metadata, and
 * both steps read CurrentProduct. An address that names no product, or a product that is not a
 * subscription, therefore ends in a 404 during init. The IProductPage members let the product
 * controls read stock, price and quantity limits from the page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using norteNia.BLL.Controls;
using norteNia.BLL.Utilities;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Categories;
using Core.DBO.Service.Products;
using Core.Web.Constants;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;

using CoreUI = Core.Web.Constants.UI;

namespace Core.Web
{
    /// <summary>
    /// Detail page for a subscription offer (subscriptions/&lt;url&gt;.aspx, where ProductPage sends
    /// subscription products). The offer's product comes from the address.
    /// </summary>
    public class SubscriptionPage : BaseFrontPage, IProductPage, ICategoryPage, IBreadCrumbsPage
    {
        /// <summary>
        /// Breadcrumb items are appended once in OnInit. The same list instance is handed out
        /// through Path.
        /// </summary>
        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();
        private Product currentProduct;
        private Category currentCategory;

        protected Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;
        protected Core.Web.Controls.Subscriptions.SubscriptionDetails Details;

        public Product CurrentProduct
        {
            // The first access raises the 404 when the address names no subscription.
            get { return currentProduct ?? (currentProduct = GetCurrentProduct()); }
        }

        public bool InStock
        {
            // Like Price, this reads CurrentProduct, so it can raise the same 404.
            get { return !CurrentProduct.OutOfStock; }
        }

        public string Availability
        {
            get { return InStock ? Config<CoreUI.UI>.Current.InStock : Config<CoreUI.UI>.Current.OutOfStock; }
        }

        public int MaxAvailableQuantity
        {
            // The limit comes from configuration and is the same for every product; it is not the
            // product's own stock level.
            get { return Config<Core.Web.Constants.Constants>.Current.MaxProductQunatity; }
        }

        public decimal Price
        {
            get { return CurrentProduct.Price; }
        }

        public Category CurrentCategory
        {
            // A null result is not stored, so each read without a category looks it up again.
            get { return currentCategory ?? (currentCategory = GetCurrentCategory()); }
        }

        public List<BreadCrumbsItem> Path
        {
            get { return path; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Breadcrumbs are built before metadata. Both run in OnInit, so the trail is ready
            // before the breadcrumb control renders.
            BuildSitePath();
            FillMetadata();
        }

        private Product GetCurrentProduct()
        {
            Product product = null;
            string urlName = RequestParamParser.InGet(Config<UrlConstants>.Current.ProductUrlRequestParamName, String.Empty);

            if (!String.IsNullOrEmpty(urlName))
            {
                product = ProductService.Instance.GetByUrl(urlName);
            }

            // An empty address name leaves product null. For example, a missing parameter gives a
            // 404 whose message reads url = "".
            if (product == null || !product.IsSubscription)
            {
                throw new HttpException(404, string.Format("Subscription can not be found (url = \"{0}\").", urlName));
            }

            return product;
        }

        private Category GetCurrentCategory()
        {
            Category category = null;
            // The category is optional; null leaves it out of the breadcrumb trail.
            string urlName = RequestParamParser.InGet(Config<UrlConstants>.Current.CategoryUrlRequestParamName, String.Empty);

            if (!String.IsNullOrEmpty(urlName))
            {
                category = CategoryService.Instance.GetByUrl(urlName);
            }

            return category;
        }

        private void FillMetadata()
        {
            // The product's own meta fields are set first. FillDefaultMetaData runs next, with
            // both the metadata and the product.
            Metadata.Title = CurrentProduct.MetaTitle;
            Metadata.Description = CurrentProduct.MetaDescription;
            Metadata.Keywords = CurrentProduct.MetaKeywords;

            MetaDataUtility.FillDefaultMetaData(Metadata, CurrentProduct);
        }

        private void BuildSitePath()
        {
            // The trail always starts at home and ends at the product. The category sits between
            // them only when the address names one that exists.
            path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));

            if (CurrentCategory != null)
            {
                path.Add(new BreadCrumbsItem(CurrentCategory.Name, UrlBuilder.GetCategoryUrl(CurrentCategory)));
            }

            path.Add(new BreadCrumbsItem(CurrentProduct.Title, UrlBuilder.GetProductDetailsUrl(CurrentProduct)));
        }
    }
}
