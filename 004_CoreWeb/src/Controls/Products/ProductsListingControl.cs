/*
 * Provides the base products listing. It holds a filter and an order, each merged with an optional
 * default, and builds a select query from them. On DataBind it loads products through
 * Factory<Product>, raising ProductsBinding before the load and ProductsBinded after it. It binds
 * itself on load whenever it is visible. Any renderer assigned to it must implement
 * IProductListingRenderer and is linked back to this control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Presentation;
using norteNia.Controls;
using Core.DBO.Entity.Products;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using norteNia.Controls.Collections;
using norteNia.DAL.BusinessObjects;
using Core.Web.Controls.Products.Renderers;

namespace Core.Web.Controls.Products
{
    public class ProductsListingControl : FrontControl, ISortableControl
    {
        #region Fields

        private ICollection<Product> products;
        private IOrderExpression order;
        private ICriterion filterExpression;
        private ICriterion defaultFilterExpression;

        #endregion

        #region Events
        /// <summary>
        /// ProductsBinding fires before the query runs. ProductsBinded fires after Products is set
        /// but before the base DataBind.
        /// </summary>
        public event EventHandler ProductsBinding;
        public event EventHandler ProductsBinded;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Products.
        /// </summary>
        public virtual ICollection<Product> Products
        {
            get { return products; }
            set { products = value; }
        }

        /// <summary>
        /// Gets or sets search criterion for products.
        /// </summary>
        public ICriterion FilterExpression
        {
            get
            {
                // When both the set filter and the default exist, they are joined with And. Either
                // one alone is returned as is, and null is returned when neither is set.
                ICriterion expression = filterExpression;

                if (DefaultFilterExpression != null)
                {
                    if (expression != null)
                    {
                        expression = Expression.And(expression, DefaultFilterExpression);
                    }
                    else
                    {
                        expression = DefaultFilterExpression;
                    }
                }

                return expression;
            }
            set
            {
                filterExpression = value;
            }
        }

        /// <summary>
        /// Default search criterion for products.
        /// </summary>
        public virtual ICriterion DefaultFilterExpression
        {
            get { return defaultFilterExpression; }
            set { defaultFilterExpression = value; }
        }

        /// <summary>
        /// Gets or sets current products order.
        /// </summary>
        public virtual IOrderExpression Order
        {
            get
            {
                // With both set, a new expression starts from the default and adds the set order
                // after it. Otherwise whichever exists is returned, or null if neither does.
                IOrderExpression orderExpression = order;

                if (DefaultOrderExpression != null)
                {
                    if (orderExpression != null)
                    {
                        orderExpression = new OrderExpression(DefaultOrderExpression).Add(orderExpression);
                    }
                    else
                    {
                        orderExpression = DefaultOrderExpression;
                    }
                }

                return orderExpression;
            }
            set { order = value; }
        }

        public virtual IOrderExpression DefaultOrderExpression { get; set; }
        public virtual int? MaxItemsCount { get; set; }

        #endregion

        /// <summary>
        /// Binds products from db to listing.
        /// Raises ProductsBinding and ProductsBinded events.
        /// </summary>
        public override void DataBind()
        {
            FireProductsBindingEvent();
            // Subclasses change what is loaded by overriding BuildSelectQuery, as the pageable
            // listing does to fetch one page.
            Products = Factory<Product>.Current.GetItems(this.BuildSelectQuery());
            FireProductsBindedEvent();

            base.DataBind();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Hidden listings run no query. DataBind is virtual, so a subclass override, such as
            // the pageable listing's count load, runs here too.
            if (Visible)
            {
                DataBind();
            }
        }

        /// <summary>
        /// Builds query to load products.
        /// </summary>
        /// <returns>Select query.</returns>
        protected virtual SelectQuery BuildSelectQuery()
        {
            SelectQuery query = new SelectQuery();
            query.Where = FilterExpression;
            query.Order = Order;
            // A null MaxItemsCount leaves the query's MaxCount untouched, so no limit is set here.
            if (MaxItemsCount != null)
            {
                query.MaxCount = MaxItemsCount;
            }
            return query;
        }

        protected void FireProductsBindingEvent()
        {
            if (this.ProductsBinding != null)
            {
                ProductsBinding(this, EventArgs.Empty);
            }
        }

        protected void FireProductsBindedEvent()
        {
            if (this.ProductsBinded != null)
            {
                ProductsBinded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Rebinds with the current Order. The pageable listing overrides this to save the order
        /// and redirect instead.
        /// </summary>
        public virtual void UpdateOrder()
        {
            DataBind();
        }

        public override norteNia.Controls.Renderers.IControlRenderer Renderer
        {
            set
            {
                // Any other renderer type raises ArgumentException. The back-reference is set
                // before the base property stores the renderer.
                IProductListingRenderer productListingRenderer = value as IProductListingRenderer;
                if (productListingRenderer == null)
                {
                    throw new ArgumentException("Renderer for ProductsListingControl should implement IProductListingRenderer.");
                }
                productListingRenderer.ProductListing = this;
                base.Renderer = value;
            }
        }
    }

}
