/*
 * Finds manufacturers by Url and builds a filter on Manufacturer.ManufacturerID, through one
 * lazily created instance registered as Factory<Manufacturer>.Current.
 */
using Core.DBO.Entity.Products;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.Manufacturers
{
    public class ManufacturerService : Factory<Manufacturer>
    {
        private static ManufacturerService instance;
        private static readonly object syncRoot = new object();

        public static ManufacturerService Instance {
            get {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new ManufacturerService();
                        Factory<Manufacturer>.Current = instance;
                    }
                    return instance;
                }
            }
        }

        public Manufacturer GetByUrl(string url) {
            return GetUniqueResult(Expression.Equal("Url", url));
        }

        /// <summary>
        /// Returns only the criterion and runs no query. Callers apply it to queries over entities
        /// that reference a manufacturer through the Manufacturer.ManufacturerID path.
        /// </summary>
        public ICriterion BuildManufacturerProductsCondition(int? manufacturerID) {
            return Expression.Equal("Manufacturer.ManufacturerID", manufacturerID);
        }

    }
}
