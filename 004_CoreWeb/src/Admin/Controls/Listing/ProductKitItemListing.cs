/*
 * Admin listing of the items of the product kit currently held in entity storage. When a kit is
 * present, it limits the grid to that kit's items and limits the category filter to categories
 * linked to the kit. With no kit, neither condition is set.
 */
using System;
using System.Web;
using System.Web.UI;
using norteNia.BLL.Controls;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.Validation;
using norteNia.DAL.MetaData;
using norteNia.Controls.Collections;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Categories;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Controls;
using Core.Web.Admin.Controls.Grids;
using norteNia.Controls;
using norteNia.Core;
using norteNia.Core.Utilities;
using Core.DBO.Static;
using Core.DBO.Entity.Products;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
namespace Core.Web.Admin.Controls.Listing
{
    public class ProductKitItemListing : CoreListingControl<ProductKitItem>, IStatelessControl
    {
        #region Controls

        protected ValidationSummary Errors;
        protected FilterTextBox SearchBox;
        protected FilterDropDownList CategoriesFilter;

        #endregion

        #region Overrides of BaseControl

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The filter gets its category factory even when no kit is present.
            CategoriesFilter.Factory = Factory<Category>.Current;

            if (CurrentProductKit != null)
            {
                // Subquery selecting the category IDs of the kit's ProductKitCategory rows, used
                // to keep the filter to those categories.
                SelectQuery categoriesQuery = new SelectQuery(true);

                categoriesQuery.Mapping = EntityInfo<ProductKitCategory>.Current;
                categoriesQuery.AddColumn("Category.CategoryID");
                categoriesQuery.Where = Expression.Equal("Kit.ProductKitID", CurrentProductKit.ProductKitID);

                CategoriesFilter.Condition = Expression.In("CategoryID", categoriesQuery);
                // Grid rows are matched by the kit's ID, the same key the category subquery uses.
                Grid.DefaultCondition = Expression.Equal("Kit.ProductKitID", CurrentProductKit.ProductKitID);
            }
        }

        #endregion

        #region Methods

        public void ForceDataBind()
        {
            RetrieveData();
        }
        
        #endregion

        #region Properties

        protected ProductKit CurrentProductKit
        {
            get
            {
                // Null when storage holds no kit bean, which skips both conditions in OnInit.
                ProductKit currentItem = null;
                var bean = Global.EntityStorage.GetBean<ProductKit>();

                if (bean != null)
                {
                    currentItem = bean.CurrentItem;
                }

                return currentItem;
            }
        }

        #endregion
    }

}
