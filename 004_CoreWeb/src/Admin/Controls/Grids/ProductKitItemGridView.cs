namespace Core.Web.Admin.Controls.Grids
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections;

    using norteNia.Controls;
    using norteNia.Controls.Collections;

    using norteNia.DAL.Queries;
    using norteNia.DAL.Queries.Expressions;
    using norteNia.DAL.BusinessObjects;
    using norteNia.DAL.MetaData;

    using Core.DBO.Entity.ProductKits;
    using Core.DBO.Entity.Categories;

    using Core.Web.Constants;

    /// <summary>
    /// Lists the categorized product kit items
    /// </summary>
    public class ProductKitItemGridView : GroupGridView<ProductKitItem>
    {
        #region Overrides of GroupGridView<ProductKitItem>

        /// <summary>
        /// Gets the grouping property. Category info in this case
        /// </summary>
        /// <param name="item">the product kit item</param>
        /// <returns>the group to put the item in</returns>
        public override KeyValuePair<int?, string> GetGroup(ProductKitItem item)
        {
            // The item must have its Category loaded; a null Category throws here, which is why
            // SelectColumns pulls the category ID and name.
            Category itemGroup = item.Category;

            return new KeyValuePair<int?, string>(itemGroup.CategoryID, itemGroup.Name);
        }

        /// <summary>
        /// Gets the columns to be selected from DB
        /// </summary>
        public override IList<IColumn> SelectColumns
        {
            get
            {
                // Extends the base column list so each row carries its product, category and kit
                // keys without further queries.
                return new List<IColumn>(base.SelectColumns)
                {
                    new PropertyColumn("Product.ProductID"), 
                    new PropertyColumn("Category.CategoryID"), 
                    new PropertyColumn("Category.Name"),
                    new PropertyColumn("Kit.ProductKitID")
                };
            }
        }

        #endregion
    }
}
