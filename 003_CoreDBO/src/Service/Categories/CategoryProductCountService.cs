/*
 * Reads product counts per category through the data layer and the SelectProductCounts stored
 * procedure. GetCategoryProductCounts turns the product filter for the given attribute values into
 * SQL that selects product IDs. It escapes that SQL, wraps it as a Unicode string literal and
 * passes it to the procedure, which returns the count rows. GetProductCountsByCategoryIDs keys
 * those rows by category and adds a zero-count row for each category the procedure did not return.
 * GetSubCategories is a plain query over the same entity for one parent category.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Categories;
using Core.DBO.Static;
using norteNia.DAL.MetaData;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;

namespace Core.DBO.Service.Categories
{
    public class CategoryProductCountService : Factory<CategoryProductCount>
    {
        /// <summary>
        /// Name of the stored procedure that receives the generated product query as text.
        /// </summary>
        public const String SelectProductCountsProcedure = "SelectProductCounts";

        private static readonly Object syncRoot = new Object();
        private static CategoryProductCountService instance;

        public static CategoryProductCountService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new CategoryProductCountService();
                        // Registers this instance as Current; GetSubCategories queries through
                        // Current, so it relies on this assignment.
                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        protected CategoryProductCountService()
        { }

        public List<CategoryProductCount> GetSubCategories(Int32? categoryID, Boolean onlyEnabled)
        {
            var selectQuery = new SelectQuery();

            selectQuery.Where = Expression.Equal(CategoryProductCount.PParentCategoryID, categoryID);
            if (onlyEnabled)
            {
                // The enabled filter is added on top of the parent condition, so both must hold.
                selectQuery.AddWhereClause(Expression.Equal(CategoryProductCount.PEnabled, true));
            }
            // Children come back in ascending OrderNumber.
            selectQuery.Order = Order.Asc(CategoryProductCount.POrderNumber);

            return Current.GetItems(selectQuery);
        }

        public Dictionary<Int32?, CategoryProductCount> GetProductCountsByCategoryIDs(List<AttributeValue> attributeValues)
        {
            var counts = GetCategoryProductCounts(attributeValues);
            var result = new Dictionary<Int32?, CategoryProductCount>(counts.Count);
            foreach (var count in counts)
            {
                // The indexer overwrites, so if the procedure returns two rows for one category
                // the later row wins.
                result[count.CategoryID] = count;
            }

            // Selects every category whose ID is not among the returned keys, that is, categories
            // the procedure reported no row for.
            var notInCategoryIDsCondition = Expression.NotIn(CategoryProductCount.PCategoryID, result.Keys);

            var empthyCategories = CategoryService.Instance.GetItems(notInCategoryIDsCondition);
            foreach (var category in empthyCategories)
            {
                // Enabled.Value and OrderNumber.Value throw InvalidOperationException when either
                // is null, so each such category must have both set.
                var empthyCategoryListItem = new CategoryProductCount
                {
                    CategoryID = category.CategoryID,
                    Enabled = category.Enabled.Value,
                    Name = category.Name,
                    OrderNumber = category.OrderNumber.Value,
                    ProductsCount = 0
                };
                // A top-level category keeps the default ParentCategoryID.
                if (category.ParentCategory != null)
                {
                    empthyCategoryListItem.ParentCategoryID = category.ParentCategory.CategoryID;
                }

                // Example: the procedure returns rows for categories 1 and 2, and category 3 has
                // none; the result then holds 1 and 2 as returned plus 3 with ProductsCount 0.
                result[category.CategoryID] = empthyCategoryListItem;
            }

            return result;
        }

        public List<CategoryProductCount> GetCategoryProductCounts(List<AttributeValue> attributeValues)
        {
            var whereCondition = Products.ProductService.Instance.FilteredProductsCondition(attributeValues);

            var sqlQuerySelect = new SelectQuery
            {
                Mapping = EntityInfo<Entity.Products.Product>.Current,
                Where = whereCondition,
            };
            // Only ProductID is selected, so the generated SQL yields the IDs of the products that
            // pass the filter.
            sqlQuerySelect.AddColumn("ProductID");

            var querySql = sqlQuerySelect.GenrateSql(Database.Current.SqlAdapter, EntityInfo<Entity.Products.Product>.Current);

            // Escaping comes before the wrapping so that only quotes inside the query are escaped,
            // not the enclosing quotes added next.
            querySql = Database.Current.FormatProvider.Escape(querySql);
            querySql = String.Format("N'{0}'", querySql);

            var counts = GetItemsByStoredProcedure(SelectProductCountsProcedure, querySql);

            return counts;
        }
    }
}
