/*
 * Renders a gift voucher as a product page. The voucher is found by the product URL parameter, and
 * its Product supplies the price, metadata and breadcrumbs, while its Enabled flag supplies
 * availability. OnInit forces the lookup through the subscription access check, so a missing
 * voucher ends the request with 404 before breadcrumbs or metadata are built. Customer, voucher
 * and category are looked up lazily and cached in fields. The wish-list flag is set once in OnInit
 * and read by ShowAddToWishList.
 */
using System;
using System.Web;
using System.Collections.Generic;

using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.BLL.Web;
using norteNia.BLL.Utilities;
using norteNia.BLL.Security;
using norteNia.DAL.BusinessObjects;

using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.WishList;
using Core.DBO.Service.Categories;
using Core.DBO.Service.Customers;
using Core.DBO.Service.GiftVouchers;
using Core.DBO.Service.Products;
using Core.DBO.Service.WishList;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Common;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Security;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;


using CoreUI = Core.Web.Constants.UI;
using Config = norteNia.Core.Config.Constants.Config<Core.Web.Constants.Constants>;
using Core.Web.Controls.Vouchers;

namespace Core.Web
{
    /// <summary>
    /// Страница ваучера
    /// </summary>
    public partial class GiftVoucherPage : BaseFrontPage, IGiftVoucherPage, IProductPage, ICategoryPage, ICustomerPage, IBreadCrumbsPage
    {
        private Customer currentCustomer;
        /// <summary>
        /// Текущта покупатель
        /// </summary>
        public Customer CurrentCustomer
        {
            get
            {
                // Only signed-in users are looked up; a null lookup result is not cached, so it is
                // retried on the next access.
                if (currentCustomer == null && SecurityController.CurrentUser != null)
                {
                    currentCustomer = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);
                }
                return currentCustomer;
            }
        }

        private GiftVoucher currentVoucher;
        /// <summary>
        /// Текущий ваучер
        /// </summary>
        public GiftVoucher CurrentVoucher
        {
            get
            {
                if (currentVoucher == null)
                {
                    // GetCurrentVoucher either returns a voucher or throws, so once read this
                    // field is never null.
                    currentVoucher = GetCurrentVoucher();
                }
                return currentVoucher;
            }
        }

        /// <summary>
        /// Текущий товар
        /// </summary>
        public Product CurrentProduct
        {
            get
            {
                // The first read triggers the voucher lookup, so this can throw the 404 from
                // GetCurrentVoucher.
                return CurrentVoucher.Product;
            }
        }

        /// <summary>
        /// Есть ли данный товар в наличии
        /// </summary>        
        public bool InStock
        {
            get
            {
                // Availability here follows the voucher's Enabled flag, not a stock count.
                return CurrentVoucher.Enabled;
            }
        }

        /// <summary>
        /// Метка текущей доступности товара (для вывода)
        /// </summary>        
        public string Availability
        {
            get
            {
                string output;
                if (InStock)
                {
                    output = Config<CoreUI.UI>.Current.InStock;
                }
                else
                {
                    output = Config<CoreUI.UI>.Current.OutOfStock;
                }
                return output;
            }
        }


        /// <summary>
        /// Общее количество товара, доступное для покупки
        /// </summary>
        public int MaxAvailableQuantity
        {
            get
            {
                // Comes from configuration and is the same for every voucher.
                return Config.Current.MaxProductQunatity;
            }
        }

        /// <summary>
        /// Розничная цена товара
        /// </summary>
        public decimal Price
        {
            get
            {
                return CurrentProduct.Price;
            }
        }

        private Category currentCategory;
        /// <summary>
        /// Текущая категория
        /// </summary>
        public Category CurrentCategory
        {
            get
            {
                if (currentCategory == null)
                {
                    // A null category, when the URL has no category or it is not found, is not
                    // cached, so the lookup runs again on each access.
                    currentCategory = GetCurrentCategory();
                }
                return currentCategory;
            }
        }

        /// <summary>
        /// Путь перехода
        /// </summary>        
        public List<BreadCrumbsItem> Path
        {
            get
            {
                return path;
            }
        }

        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

        /// <summary>
        /// Stays false until OnInit checks the wish list, and is only checked when there is a
        /// current customer.
        /// </summary>
        private bool isInWishList;

        /// <summary>
        /// Нужно показывать кнопку "Add to wishlist"?
        /// </summary>
        public bool ShowAddToWishList
        {
            get
            {
                // Before OnInit sets isInWishList, this gives true for any signed-in customer;
                // anonymous visitors always get false.
                return CurrentCustomer != null && !isInWishList;
            }
        }
        #region Methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Проверяем права доступа к текущему ваучеру по подписке 
            SubscriptionSecurityChecker.Instance.ValidateProductRequest(CurrentProduct, CurrentCategory, Context);
            // BuildSitePath and FillMetadata both read CurrentProduct, which the access check
            // above has already loaded.
            BuildSitePath();
            FillMetadata();

            if (CurrentCustomer != null)
            {
                isInWishList = WishItemService.Instance.IsInWishList(CurrentCustomer, CurrentProduct);
            }
        }
        /// <summary>
        /// Получение текущего ваучера по URL
        /// </summary>
        private GiftVoucher GetCurrentVoucher()
        {
            GiftVoucher voucher = null;
            // An absent parameter gives an empty URL, which skips the service call and goes
            // straight to the 404.
            string voucherUrl = RequestParamParser.InGet(Config<UrlConstants>.Current.ProductUrlRequestParamName, string.Empty);
            if (!string.IsNullOrEmpty(voucherUrl))
            {
                voucher = GiftVoucherService.Instance.GetByUrl(voucherUrl);
            }
            if (voucher == null)
            {
                // The message includes the requested URL, e.g. a URL of "x" with no match gives
                // "Gift voucher can not be found (url = "x")."
                throw new HttpException((Int32)System.Net.HttpStatusCode.NotFound,
                string.Format("Gift voucher can not be found (url = \"{0}\").",  voucherUrl));
            }
            return voucher;
        }

        /// <summary>
        /// Получить текущую категорию товара
        /// </summary>        
        private Category GetCurrentCategory()
        {
            Category category = null;
            string categoryUrl = RequestParamParser.InGet(Config<UrlConstants>.Current.CategoryUrlRequestParamName, string.Empty);
            // Without a category URL the page has no category, and the breadcrumb trail skips that
            // step.
            if (!string.IsNullOrEmpty(categoryUrl))
            {
                category = CategoryService.Instance.GetByUrl(categoryUrl);
            }
            return category;
        }

        /// <summary>
        /// Метод для заполнения метаданных.
        /// </summary>
        private void FillMetadata()
        {

            // The product values are set first; then MetaDataUtility.FillDefaultMetaData receives
            // the metadata together with the product.
            Metadata.Title = CurrentProduct.MetaTitle;
            Metadata.Description = CurrentProduct.MetaDescription;
            Metadata.Keywords = CurrentProduct.MetaKeywords;

            MetaDataUtility.FillDefaultMetaData(Metadata, CurrentProduct);

        }
        /// <summary>
        /// Заполнить путь перехода
        /// </summary>
        private void BuildSitePath()
        {
            // Заполняем путь перехода
            path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
            // The trail has three items when a category is resolved (home, category and product)
            // and two without one.
            if (CurrentCategory != null)
            {
                path.Add(new BreadCrumbsItem(CurrentCategory.Name, UrlBuilder.GetCategoryUrl(CurrentCategory)));
            }
            path.Add(new BreadCrumbsItem(CurrentProduct.Title, UrlBuilder.GetProductDetailsUrl(CurrentProduct)));
        }
        #endregion
    }
}
