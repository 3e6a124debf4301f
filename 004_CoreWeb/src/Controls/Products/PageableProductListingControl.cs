/*
 * Adds paging to the products listing. Subclasses supply page URLs, the page size comes from
 * global settings, and the query fetches one page slice. Changing the sort saves the order under a
 * state key and redirects to the first page, where OnInit restores and removes it before the
 * load-time bind.
 */
using Core.Web.Objects.Presentation;
using norteNia.Controls.Collections;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Products;
using norteNia.DAL.Queries;
using Core.DBO.Static;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Orders;

namespace Core.Web.Controls.Products
{
    public abstract class PageableProductListingControl : ProductsListingControl, ILinkPageableControl, IPageable, IPageableUrlProvider
    {
        #region Constants

        private const string orderSessionKey = "orderKey";

        #endregion

        #region Fields

        /// <summary>
        /// Read once, when the control is constructed, from global settings using the configured
        /// default page size.
        /// </summary>
        private int pageSize = GlobalSettingsCollection.Instance.GetItemsPerPageValue(Config<Core.Web.Constants.Constants>.Current.DefaultProductListingPageSize);
        private bool shouldLoadCountFromDatabase = true;

        #endregion

        /// <summary>
        /// Gets url of the page with specified number.
        /// </summary>
        /// <param name="pageNumber">Number of the page.</param>
        /// <returns>Page url.</returns>
        public abstract string GetPageUrl(int pageNumber);

        #region Properties

        /// <summary>
        /// Gets Page count.
        /// </summary>
        public virtual int PageCount
        {
            get
            {
                // Rounds up: Count 45 with PageSize 20 gives 2 full pages plus a remainder of 5,
                // so 3 pages. PageSize must not be zero.
                int pageCount = this.Count / this.PageSize;
                if (this.Count % this.PageSize > 0)
                {
                    pageCount++;
                }

                return pageCount;
            }
        }

        /// <summary>
        /// Gets or sets Page size.
        /// </summary>
        public virtual int PageSize
        {
            get { return this.pageSize; }
            set { this.pageSize = value; }
        }

        public virtual int CurrentPage
        {
            get;
            set;
        }

        public virtual int Count
        {
            get;
            set;
        }

        #endregion

        #region Methods

        #region IPageable

        public void Refresh()
        {
            base.SaveItem<IOrderExpression>(orderSessionKey, this.Order);
            // Page numbers are zero-based, as BuildSelectQuery shows, so page 0 is the first page.
            Response.Redirect(this.GetPageUrl(0));
        }

        #endregion

        #region ISortableControl

        public override void UpdateOrder()
        {
            base.SaveItem<IOrderExpression>(orderSessionKey, this.Order);
            Response.Redirect(this.GetPageUrl(0));
        }

        public bool ShouldLoadCountFromDatabase
        {
            get
            {
                return shouldLoadCountFromDatabase;
            }
            set
            {
                shouldLoadCountFromDatabase = value;
            }
        }

        public override void DataBind()
        {
            if (this.ShouldLoadCountFromDatabase)
            {
                // Skipped when a caller has set Count itself and turned this flag off.
                Count = Factory<Product>.Current.GetCount(FilterExpression);
            }

            base.DataBind();
        }

        protected override SelectQuery BuildSelectQuery()
        {
            SelectQuery query = new SelectQuery();
            query.Where = this.FilterExpression;
            query.Order = this.Order;
            // CurrentPage is zero-based: page 2 with size 20 starts at index 40 and reads at most
            // 20 products.
            query.StartIndex = CurrentPage * this.PageSize;
            query.MaxCount = this.PageSize;

            return query;
        }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            // The saved order is used once. It is removed after loading, so later requests fall
            // back to the default order.
            if (StateContainsItem<IOrderExpression>(orderSessionKey))
            {
                Order = LoadItem<IOrderExpression>(orderSessionKey);
                RemoveItemKey(orderSessionKey);
            }
        }

        #endregion

        #endregion
    }
}
