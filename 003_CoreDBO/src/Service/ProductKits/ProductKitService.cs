/*
 * Looks up product kits and builds query criteria for kits, their categories and their items,
 * through one instance registered as Factory<ProductKit>.Current. The methods in the Select in one
 * request region come in pairs: one builds an In criterion over an id list, and the other runs
 * that criterion against the kit, kit category or kit item factory. This lets many kits and their
 * parts be loaded with one query per entity type. Each of these methods rejects a null or empty id
 * list with ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Products;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.ProductKits {
    public class ProductKitService : Factory<ProductKit> {
        private static ProductKitService instance;
        private static readonly object syncRoot = new object();

        public static ProductKitService Instance {
            get {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new ProductKitService();
                        Factory<ProductKit>.Current = instance;
                    }
                    return instance;
                }
            }
        }

        protected ProductKitService()
        {
        }

        public ProductKit GetByUrl(string url) {
            return GetUniqueResult(Expression.Equal("Product.Url", url));
        }

        /// <summary>
        /// Returns a CategoryID In criterion whose subquery selects the kit's ProductKitCategory
        /// rows, for filtering any entity with a CategoryID column. Nothing is queried until the
        /// criterion is used.
        /// </summary>
        public ICriterion GetKitCategoriesCriterion(ProductKit kit) {
            var subquery = new SelectQuery(true);
            subquery.Mapping = EntityInfo<ProductKitCategory>.Current;
            subquery.AddColumn("Category.CategoryID");
            subquery.Where = Expression.Equal("Kit.ProductKitID", kit.ProductKitID);
            return Expression.In("CategoryID", subquery);
        }

        public ProductKit GetByProduct(Product product) {
            // A null product, or a product whose ProductID is null, yields null without querying.
            if (product == null || product.ProductID == null) {
                return null;
            }
            return GetUniqueResult(Expression.Equal("Product.ProductID", product.ProductID));
        }

        #region Select in one request

        public List<ProductKit> GetProductKits(List<int> productIDs) {
            // An empty list throws as well, not only a null one, so callers must check before
            // calling.
            if (ArrayUtility.IsNullOrEmpty(productIDs)) {
                throw new ArgumentNullException("productIDs");
            }
            return GetItems(GetProductKitsCriterion(productIDs));
        }

        public ICriterion GetProductKitsCriterion(List<int> productIDs) {
            if (ArrayUtility.IsNullOrEmpty(productIDs)) {
                throw new ArgumentNullException("productIDs");
            }
            return Expression.In("Product.ProductID", productIDs);
        }

        public List<ProductKitCategory> GetProductKitCategories(List<int> productKitIDs) {
            if (ArrayUtility.IsNullOrEmpty(productKitIDs)) {
                throw new ArgumentNullException("productKitIDs");
            }
            // Runs through Factory<ProductKitCategory>.Current, which is assigned when
            // ProductKitCategoryService.Instance is first read.
            return Factory<ProductKitCategory>.Current.GetItems(GetProductKitCategoriesCriterion(productKitIDs));
        }

        public ICriterion GetProductKitCategoriesCriterion(List<int> productKitIDs) {
            if (ArrayUtility.IsNullOrEmpty(productKitIDs)) {
                throw new ArgumentNullException("productKitIDs");
            }
            return Expression.In("Kit.ProductKitID", productKitIDs);
        }

        public List<ProductKitItem> GetProductKitItems(List<int> productKitIDs) {
            if (ArrayUtility.IsNullOrEmpty(productKitIDs)) {
                throw new ArgumentNullException("productKitIDs");
            }
            // Goes through ProductKitItemService.Instance, which creates and registers that
            // service if it does not exist yet.
            return ProductKitItemService.Instance.GetItems(GetProductKitItemsCriterion(productKitIDs));
        }

        public ICriterion GetProductKitItemsCriterion(List<int> productKitIDs) {
            if (ArrayUtility.IsNullOrEmpty(productKitIDs)) {
                throw new ArgumentNullException("productKitIDs");
            }
            return Expression.In("Kit.ProductKitID", productKitIDs);
        }
        #endregion
    }
}
