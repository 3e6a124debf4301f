/*
 * Query service for product attributes. It is reached through a lazily created singleton. It can
 * fetch the attributes of one product, or of many products in one query, by filtering on the
 * Product.ProductID path.
 */
#region Using Directives

using System.Collections.Generic;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;
using norteNia.DAL.Attributes;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

#endregion

namespace Core.DBO.Service.Products
{
    public class ProductAttributeService : Factory<ProductAttribute>
    {
        private static readonly object syncRoot = new object();

        private static ProductAttributeService instance;

        public static ProductAttributeService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ProductAttributeService();
                        // Also publishes the instance through the inherited Current member, inside
                        // the same lock as creation.
                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        protected ProductAttributeService()
        {
        }

        public List<ProductAttribute> GetProductAttributes(Product product)
        {
            // Reads product.ProductID directly, so a null product throws NullReferenceException
            // before any query is built.
            ICriterion equalsProduct = Expression.Equal("Product.ProductID", product.ProductID);
            return GetItems(equalsProduct);
        }

        public List<ProductAttribute> GetProductAttributes(IEnumerable<Product> products)
        {
            // Builds one IN criterion from every product's ProductID via the selector. For
            // products with IDs 3 and 8, it filters on Product.ProductID IN (3, 8).
            return GetItems(Expression.In<Product, int?>("Product.ProductID", products, product => product.ProductID));
        }
    }
}
