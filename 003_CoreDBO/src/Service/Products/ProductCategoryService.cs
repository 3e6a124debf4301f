/*
 * Provides a single, lazily created factory for product categories that adds nothing beyond the
 * base factory. The first Instance call builds it under a lock and registers it as Current. The
 * protected constructor keeps other code from creating further instances.
 */
using Core.DBO.Entity.Products;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Service.Products
{
    public class ProductCategoryService : Factory<ProductCategory>
    {
        #region Static Members

        private static ProductCategoryService instance;
        private static readonly object syncRoot = new object();

        public static ProductCategoryService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ProductCategoryService();
                        Current = instance;
                    }

                    return instance;
                }
            }
        }

        #endregion

        protected ProductCategoryService() {}
    }
}
