/*
 * Gives product kit categories one lazily created instance, published as
 * Factory<ProductKitCategory>.Current on first access to Instance, and adds no queries of its own.
 * ProductKitService reads that Current slot.
 */
using Core.DBO.Entity.ProductKits;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Service.ProductKits
{
    public class ProductKitCategoryService : Factory<ProductKitCategory>
    {
        private static ProductKitCategoryService instance;
        private static readonly object syncRoot = new object();

        public static ProductKitCategoryService Instance {
            get {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new ProductKitCategoryService();
                        Factory<ProductKitCategory>.Current = instance;
                    }
                    return instance;
                }
            }
        }

    }

}
