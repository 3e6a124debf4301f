/*
 * Builds the product-type conditions used by ProductService from the current site options and
 * module settings, and counts the types those options allow. The Instance getter creates one
 * shared object under a lock and registers it as Factory<ProductType>.Current. Nothing is cached,
 * so every call reads the options again.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Products;
using Core.DBO.Static;

namespace Core.DBO.Service.Products
{
    public class ProductTypeService : Factory<ProductType> 
    {
        private static readonly object syncRoot = new object();
        private static ProductTypeService instance;
        
        public static ProductTypeService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ProductTypeService();
                        Factory<ProductType>.Current = instance;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// ORs together the allowed type IDs. With delivered products on, it adds Inventory, plus
        /// Kit when the kit module is on. With downloadable products on, it adds Digital, plus type
        /// ID 4 when the kit module is on. With both options off it returns null.
        /// </summary>
        public ICriterion GetEnabledTypesCondition()
        {
            ICriterion condition = null;

            if (SiteOptionsCollection.Instance.IsDeliveredProductsEnabled)
            {
                condition = Expression.Or(condition, Expression.Equal("ProductTypeID", (int)ProductTypes.Inventory));

                if (ModulesCollection.Instance.IsEnabled(Modules.ProductKitManagement))
                {
                    condition = Expression.Or(condition, Expression.Equal("ProductTypeID", (int)ProductTypes.Kit));
                }
            }

            if (SiteOptionsCollection.Instance.IsDownloadableProductsEnabled)
            {
                condition = Expression.Or(condition, Expression.Equal("ProductTypeID", (int)ProductTypes.Digital));

                if (ModulesCollection.Instance.IsEnabled(Modules.ProductKitManagement))
                {
                    condition = Expression.Or(condition, Expression.Equal("ProductTypeID", 4));
                }
            }

            return condition;
        }

        /// <summary>
        /// Adds 2 for each enabled option, giving 0, 2 or 4 whether or not the kit module is on.
        /// </summary>
        public int GetEnabledTypesCount()
        {
            int count = 0;

            if (SiteOptionsCollection.Instance.IsDownloadableProductsEnabled)
            {
                count += 2;
            }
            if (SiteOptionsCollection.Instance.IsDeliveredProductsEnabled)
            {
                count += 2;
            }
            return count;
        }

        /// <summary>
        /// Like GetEnabledTypesCondition but without kit types: Inventory, Digital, both, or null
        /// when neither option is on.
        /// </summary>
        public ICriterion GetUserEnabledTypesCondition()
        {
            ICriterion condition = null;

            if (SiteOptionsCollection.Instance.IsDeliveredProductsEnabled)
            {
                condition = Expression.Equal("ProductTypeID", (int)ProductTypes.Inventory);
            }

            if (SiteOptionsCollection.Instance.IsDownloadableProductsEnabled)
            {
                condition = Expression.Or(condition, Expression.Equal("ProductTypeID", (int)ProductTypes.Digital));
            }
            return condition;        
        }

        /// <summary>
        /// Counts 0 to 2, one for each enabled option, in line with the IDs that
        /// GetUserEnabledTypesCondition admits.
        /// </summary>
        public int GetUserEnabledTypesCount()
        {
            int count = 0;

            if (SiteOptionsCollection.Instance.IsDownloadableProductsEnabled)
            {
                count++;
            }
            if (SiteOptionsCollection.Instance.IsDeliveredProductsEnabled)
            {
                count++;
            }
            return count;
        }
    }
}
