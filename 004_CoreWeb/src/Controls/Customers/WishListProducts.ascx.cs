namespace Core.Web.Controls.Customers
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Core.DBO.Entity.WishList;
    using Core.DBO.Service.WishList;
    using Core.Web.Controls.Common;
    using Core.Web.Controls.Products;
    using Core.Web.Objects.Controls;
    using Core.Web.Objects.Presentation;
    using Core.Web.Objects.Utility;
    using norteNia.Controls.Collections;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.Queries;
    using norteNia.DAL.Queries.Orders;
    using Core.Web.Constants;
    using Core.Web.Constants.UI;

    /// <summary>
    /// Represents the control that provides wish list functionality. 
    /// </summary>
    public class WishListProducts : FrontControl, ISortableControl, ILinkPageableControl
    {
        /// <summary>
        /// Sort order picked by the user; combined with DefaultOrderExpression in Order.
        /// </summary>
        private IOrderExpression order;

        private ICollection<WishItem> wishItems;

        /// <summary>
        /// Session key where sort order is memorized.
        /// </summary>
        private const string orderSessionKey = "orderKey";

        /// <summary>
        /// Indicates the page size.
        /// </summary>
        private int pageSize = Config<Constants>.Current.WishListPageSize;

        protected DefaultLinkPaginator TopPaginator;

        protected SortChanger ProductsSortChanger;

        protected WishListRepeater Repeater;

        protected DefaultLinkPaginator BottomPaginator;

        protected Controls.Common.PageSizeChanger PageSizeControl;

        #region Properties

        /// <summary>
        /// Gets the current customer.
        /// </summary>
        /// <value>The current customer.</value>
        public DBO.Entity.Customers.Customer CurrentCustomer
        {
            get
            {
                DBO.Entity.Customers.Customer result = null;
                ICustomerPage customerPage = Page as ICustomerPage;
                if (customerPage != null)
                {
                    result = customerPage.CurrentCustomer;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets value indicating wether data are currently absent.
        /// It is important when Total count is 0, but items count is
        /// over zero as in case of searching.
        /// </summary>
        public bool IsEmpty
        {
            // True when items are absent on the current page, even if Count is above zero.
            get { return wishItems == null || wishItems.Count == 0; }
        }

        public virtual IOrderExpression DefaultOrderExpression
        {
            get;
            set;
        }

        public virtual IOrderExpression Order
        {
            get
            {
                // The default order comes first and the user order is appended, so the default is
                // the primary sort key.
                IOrderExpression result = order;
                if (DefaultOrderExpression != null)
                {
                    if (result != null)
                    {
                        result = new OrderExpression(DefaultOrderExpression).Add(result);
                    }
                    else
                    {
                        result = DefaultOrderExpression;
                    }
                }
                return result;
            }
            set
            {
                order = value;
            }
        }

        public virtual void UpdateOrder()
        {
            DataBind();
        }

        #endregion Properties

        #region ILinkPageable Members

        public int PageCount
        {
            get
            {
                // Rounds up: 11 items at page size 5 give 2 pages plus 1 for the remainder, 3 in
                // all. A zero PageSize would throw here.
                int result = Count / PageSize;
                if (Count % PageSize > 0)
                {
                    result++;
                }
                return result;
            }
        }

        public int PageSize
        {
            get
            {
                return pageSize;
            }
            set
            {
                pageSize = value;
            }
        }

        public int CurrentPage { get; set; }

        public int Count { get; set; }

        public void Refresh()
        {
            // The order is stored in session before redirecting, since the redirect ends this
            // request.
            SaveItem(orderSessionKey, Order);
            Response.Redirect(GetPageUrl(0));
        }

        /// <summary>
        /// Obtains url to page with number <paramref name="pageIndex"/>.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        public string GetPageUrl(int pageIndex)
        {
            // Page indexes are zero-based here but one-based in the URL, so index 0 maps to page
            // 1.
            return UrlBuilder.GetWishListUrl(pageIndex + 1);
        }

        #endregion

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            TopPaginator.PageableControl = this;
            BottomPaginator.PageableControl = this;
            ProductsSortChanger.SortableControl = this;
            // The page size control reads PageSize as its default, so it is set up from the
            // configured size.
            InitializePageSizeControl();

            InitializeSortChanger();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // The page number must be set before binding, as BuildQuery uses it for the start
            // index.
            CurrentPage = GetCurrentPageNumber();
            DataBind();
        }

        /// <summary>
        /// When overridden in a derived class, binds a data source to the invoked server control and all its child controls.
        /// </summary>
        public override void DataBind()
        {
            //Load items count
            Count = WishItemService.Instance.GetWishListSize(CurrentCustomer);

            //Load items
            wishItems = WishItemService.Instance.GetItems(BuildQuery());

            //Bind inner grid
            Repeater.DataSource = wishItems;
            base.DataBind();
        }

        /// <summary>
        /// Builds database query for loading products.
        /// </summary>
        protected virtual SelectQuery BuildQuery()
        {
            return new SelectQuery
            {
                Where = WishItemService.Instance.BuildCustomerWishListCondition(CurrentCustomer),  
                Order = Order,
                StartIndex = CurrentPage * PageSize,
                MaxCount = PageSize
            };
        }

        /// <summary>
        /// Initializes the sort changer.
        /// </summary>
        private void InitializeSortChanger()
        {
            ProductsSortChanger.SortingVariants[Config<UI>.Current.ProductSortByPriceAsc] = norteNia.DAL.Queries.Orders.Order.Asc("Product.Price");
            ProductsSortChanger.SortingVariants[Config<UI>.Current.ProductSortByPriceDesc] = norteNia.DAL.Queries.Orders.Order.Desc("Product.Price");
            ProductsSortChanger.SortingVariants[Config<UI>.Current.ProductSortByTitleAsc] = norteNia.DAL.Queries.Orders.Order.Asc("Product.Title");
            ProductsSortChanger.SortingVariants[Config<UI>.Current.ProductSortByTitleDesc] = norteNia.DAL.Queries.Orders.Order.Desc("Product.Title");

            // Price descending is the sorting used when the user has chosen none.
            ProductsSortChanger.DefaultSorting = Config<UI>.Current.ProductSortByPriceDesc;
        }

        /// <summary>
        /// Initializes the page size control.
        /// </summary>
        private void InitializePageSizeControl()
        {
            PageSizeControl.AvailableSizes.AddRange(Config<Constants>.Current.WishListPageSizes);
            PageSizeControl.DefaultSize = PageSize;
            PageSizeControl.PageableControl = this;
        }

        /// <summary>
        /// Gets the index of the current page.
        /// </summary>
        protected int GetCurrentPageNumber()
        {
            int currentPage = 0;
            // Pages not implementing IPageablePage always show the first page.
            IPageablePage page = Page as IPageablePage;
            if (page != null)
            {
                currentPage = page.CurrentPage;
            }

            return currentPage;
        }

        /// <summary>
        /// Gets the total products text.
        /// </summary>
        protected string GetProductsTotalText()
        {
            // The singular template is used only for exactly one item; zero uses the plural one.
            string template = Count == 1 ? Config<UI>.Current.TotalSingleProductTemplate : Config<UI>.Current.TotalProductsTemplate;
            return string.Format(template, Count);
        }
    }
}
