/*
 * Popup lookup of products limited to the product types configured as allowed on orders, with
 * search and category filter fields.
 */
using System;
using System.Web;
using System.Web.UI;
using Core.DBO.Entity.Products;
using Core.Web.Objects.Controls;
using norteNia.DAL.Queries.Expressions;
using norteNia.Controls;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Controls.Listing
{
    public class ProductOrderItemsLookupListing : CoreLookupListingControl<Product>, IStatelessControl
    {
        #region Controls

        protected FilterTextBox SearchBox;
        protected FilterDropDownList CategoriesFilter;

        #endregion

        #region Public Methods

        public void ForceDataBind()
        {
            // Fetches through the grid directly rather than through the listing's own retrieval
            // used by the other listings.
            Grid.RetrieveData();
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            DefaultCondition = Expression.In("ProductType.ProductTypeID", Config<Products>.Current.AllowedToBeAddedToOrderProductTypes);
        }
    }
}
