/*
 * Lookup listing for picking products to place in the current product kit. At init, the category
 * filter is limited to the kit's categories and the grid to products in those categories whose
 * product type is enabled for the user. A transformation ANDs the chosen category's products onto
 * every filter. Clicking a row is refused with an error until a category is chosen. The chosen
 * category is written to session at prerender, and a saved filter expression is reloaded when none
 * is selected.
 */
namespace Core.Web.Admin.Controls.Listing {
    using Core.DBO.Config.ProductKits;
    using Core.DBO.Entity.Categories;
    using Core.DBO.Entity.Products;
    using Core.DBO.Entity.ProductKits;
    using Core.DBO.Service.Products;
    using Core.Web.Constants;
    using Core.Web.Objects.Controls;
    using norteNia.BLL.Web;
    using norteNia.Controls;
    using norteNia.Controls.Inputs;
    using norteNia.Core;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.EventArguments;
    using norteNia.Core.Extension;
    using norteNia.DAL.BusinessObjects;
    using norteNia.DAL.MetaData;
    using norteNia.DAL.Queries;
    using norteNia.DAL.Queries.Expressions;
    using System;

    public class ProductKitItemLookupListing : CoreLookupListingControl<Product>, IStatelessControl {
        protected FilterTextBox SearchBox;
        protected FilterDropDownList CategoryFilter;

        /// <summary>
        /// Saving the expression after applying it lets OnPreRender restore the category through
        /// LoadFilterExpression on a later request.
        /// </summary>
        protected void CategorySelectedHandler(object sender, EventArgs e) {
            Filters.Apply();
            CategoryFilter.SaveFilterExpression();
        }

        public void ForceDataBind() {
            RetrieveData();
        }

        /// <summary>
        /// Without a selected category, the filter is marked invalid and an error result is built
        /// from the configured "CategoryFilter" field name, so the base click handling never runs.
        /// </summary>
        protected override void GridItemClicked(object sender, EventArgs<Product> e) {
            if (CategoryFilter.PropertyValue != null) {
                base.GridItemClicked(sender, e);
            }
            else {
                CategoryFilter.IsValid = false;
                string fieldName = Config<ProductKitItemConfig>.Current.FieldStrings["CategoryFilter"];
                ActionResult = new ActionResultDescriptor(ActionResults.Error, string.Format(messages.RequiredSelectMessageTemplate, fieldName.Article(), fieldName));
            }
        }

        /// <summary>
        /// Base init runs first. The factory and BuildCategoriesFilter make the filter turn a
        /// chosen category id into a product condition. Without a current kit, neither the category
        /// condition nor the grid default condition is set.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            CategoryFilter.Factory = Factory<Category>.Current;
            CategoryFilter.BuildFilterExpression = BuildCategoriesFilter;
            CategoryFilter.Template.DisplayName = Config<ProductKitConfig>.Current.CategoryFilterTitle;
            Filters.Transformations.Add(AddCategoryCondition);
            if (CurrentProductKit != null) {
                // These are the kit's category ids from ProductKitCategory. The same subquery
                // limits the category filter's options and selects the kit's products below.
                ICriterion col = Expression.Equal("Kit.ProductKitID", CurrentProductKit.ProductKitID);
                SelectQuery query = new SelectQuery(true) {
                    Mapping = EntityInfo<ProductKitCategory>.Current,
                    Where = col
                };
                query.AddColumn("Category.CategoryID");
                CategoryFilter.Condition = Expression.In("CategoryID", query);
                SelectQuery kitProductsQuery = new SelectQuery(true) {
                    Mapping = EntityInfo<ProductCategory>.Current,
                    Where = Expression.In("Category.CategoryID", query)
                };
                kitProductsQuery.AddColumn("Product.ProductID");
                SelectQuery enabledTypesQuery = new SelectQuery(true) {
                    Mapping = EntityInfo<ProductType>.Current,
                    Where = ProductTypeService.Instance.GetUserEnabledTypesCondition()
                };
                enabledTypesQuery.AddColumn("ProductTypeID");
                // A product is listed only if it is both in one of the kit's categories and of a
                // type the user has enabled.
                Grid.DefaultCondition = Expression.And(Expression.In("ProductID", kitProductsQuery), Expression.In("ProductType.ProductTypeID", enabledTypesQuery));
            }
        }

        /// <summary>
        /// The category list is rebound on every load, postbacks included.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            CategoryFilter.ForceDataBind();
        }

        /// <summary>
        /// When nothing is selected, the saved expression is reloaded first. The resulting value is
        /// then written to session even if it is null.
        /// </summary>
        protected override void OnPreRender(EventArgs e) {
            base.OnPreRender(e);
            if (CategoryFilter.PropertyValue == null) {
                CategoryFilter.LoadFilterExpression();
            }
            Session[Config<SessionKeys>.Current.SelectedProductKitCategory] = CategoryFilter.PropertyValue;
        }

        /// <summary>
        /// Every filter criterion is ANDed with the category filter's current expression.
        /// </summary>
        private ICriterion AddCategoryCondition(ICriterion criterion) {
            return Expression.And(criterion, CategoryFilter.FilterExpression);
        }

        /// <summary>
        /// For categoryID 5 this yields "ProductID IN (SELECT Product.ProductID FROM
        /// ProductCategory WHERE Category.CategoryID = 5)".
        /// </summary>
        private ICriterion BuildCategoriesFilter(int categoryID) {
            SelectQuery query = new SelectQuery(true) {
                Mapping = EntityInfo<ProductCategory>.Current,
                Where = Expression.Equal("Category.CategoryID", categoryID)
            };
            query.AddColumn("Product.ProductID");
            return Expression.In("ProductID", query);
        }

        /// <summary>
        /// Null when storage has no ProductKit bean or the bean has no current item.
        /// </summary>
        protected ProductKit CurrentProductKit {
            get {
                ProductKit item = null;
                IEntityBean<ProductKit> bean = Global.EntityStorage.GetBean<ProductKit>();
                if (bean != null) {
                    item = bean.CurrentItem;
                }
                return item;
            }
        }
    }
}
