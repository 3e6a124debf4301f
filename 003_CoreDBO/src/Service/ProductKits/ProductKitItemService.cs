/*
 * Manages the items of product kits, each tied to a kit and a category and optionally flagged
 * IsDefault, through one instance registered as Factory<ProductKitItem>.Current. SetDefaultItem
 * saves an item in one command queue; when the item is default, that queue first clears IsDefault
 * on the other items of its kit and category. The query methods return the items of a kit and
 * category or the default items of a kit, or check whether a default exists.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.ProductKits;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Commands;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.ProductKits
{
    public class ProductKitItemService : Factory<ProductKitItem>
    {
        /// <summary>
        /// Native SQL filter on the ProductKitItems table, where {0} takes the kit id and {1} takes
        /// the category id.
        /// </summary>
        private const string updateQueryTemplate = "[ProductKitItems].[ProductKitID] = {0} AND [ProductKitItems].[CategoryID] = {1}";
        private static ProductKitItemService instance;
        private static readonly object syncRoot = new object();

        public static ProductKitItemService Instance {
            get {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new ProductKitItemService();
                        Factory<ProductKitItem>.Current = instance;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="ProductKitItemService"/> class from being created.
        /// </summary>
        protected ProductKitItemService()
        {
            
        }

        /// <summary>
        /// Sets the default item.
        /// </summary>
        /// <param name="item">The item.</param>
        public CommandResultInfo SetDefaultItem(ProductKitItem item) {
            var commands = new CommonCommandManager();
            // Only when the item is default, an update that sets IsDefault to false for every item
            // of the same kit and category is queued. It sits before the item's own save commands,
            // so the reset comes first and the item's true flag is written after it.
            if (item.IsDefault) {
                var query = new UpdateQuery();
                query.Where = Expression.NativeSql(string.Format(updateQueryTemplate, item.Kit.ProductKitID, item.Category.CategoryID));
                query.AddValue("IsDefault", false);
                commands.AddCommandToQueue(new SqlUpdateCommand(query, PropertyMapping));
            }
            BuildSaveCommands(item, commands);
            return commands.ExecuteAllCommandsInQueue(true);
        }

        public List<ProductKitItem> GetKitItems(ProductKit kit, Category category) {
            var criteria = Expression.And(
                Expression.Equal("Kit.ProductKitID", kit.ProductKitID),
                Expression.Equal("Category.CategoryID", category.CategoryID)
                );
            return GetItems(criteria);
        }

        public List<ProductKitItem> GetDefaultKitItems(ProductKit kit) {
            var criterion = Expression.And(
                Expression.Equal("Kit.ProductKitID", kit.ProductKitID),
                Expression.Equal("IsDefault", true)
                );
            var query = new SelectQuery(true);
            query.Mapping = EntityInfo<ProductKitCategory>.Current;
            query.AddColumn("Category.CategoryID");
            query.Where = Expression.Equal("Kit.ProductKitID", kit.ProductKitID);
            // Adds a subquery, so only items whose category is one of the kit's ProductKitCategory
            // rows are returned. Default items whose category is not linked to the kit are left
            // out.
            criterion = criterion.And(Expression.In("Category.CategoryID", query));

            return GetItems(criterion);
        }

        public bool IsDefaultItem(ProductKit kit, Category category) {
            var result = false;

            // Returns false without querying when the kit, the category or either of their ids is
            // null.
            if (kit != null && kit.ProductKitID != null && category != null && category.CategoryID != null) {
                var criteria = Expression.And(
                    Expression.Equal("Kit.ProductKitID", kit.ProductKitID),
                    Expression.Equal("Category.CategoryID", category.CategoryID)
                    ).And(Expression.Equal("IsDefault", true));
                // Counts only the default items of the kit and category.
                result = GetCount(criteria) > 0;
            }

            return result;
        }
    }
}
