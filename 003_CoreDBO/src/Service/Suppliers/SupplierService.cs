/*
 * Service for Supplier entities, using the same lock-guarded lazy singleton as the other services.
 * It offers a lookup by URL. It also offers a reusable criterion for other queries to filter by
 * supplier.
 */
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.Suppliers
{
    public class SupplierService : Factory<Supplier>
    {
        private static readonly object syncRoot = new object();

        #region Static Fields

        private static SupplierService instance;

        #endregion Static Fields

        #region Static Properties

        public static SupplierService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new SupplierService();
                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        #endregion Static Properties

        #region Public Methods

        public Supplier GetByUrl(string url)
        {
            return GetUniqueResult(Expression.Equal("Url", url));
        }

        /// <summary>
        /// Only builds the criterion and runs nothing. It compares the Supplier.SupplierID path, so
        /// it fits queries over entities that have a Supplier relation.
        /// </summary>
        public ICriterion BuildSupplierProductsCondition(int? supplierID)
        {
            return Expression.Equal("Supplier.SupplierID", supplierID);
        }
        #endregion Public Methods
    }
}
