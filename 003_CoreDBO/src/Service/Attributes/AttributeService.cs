/*
 * Queries attributes, mainly those linked to a product through ProductAttribute rows. A lazily
 * created singleton registers itself as the factory's Current instance. The criterion builders
 * return ICriterion objects, and GetProductAttributes passes its criterion straight to GetItems.
 * The customer criterion selects attributes flagged as customer attributes.
 */
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Customers;
using Attribute=Core.DBO.Entity.Attributes.Attribute;

namespace Core.DBO.Service.Attributes
{
    public class AttributeService : Factory<Attribute>
    {
        private static readonly object syncRoot = new object();
        private static AttributeService instance;

        public static AttributeService Instance
        {
            get
            {
                // Locking on every read means only one instance is created, and Current is
                // assigned together with that creation.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new AttributeService();
                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        public static bool ProductHasAttributes(Product product)
        {
            // Counts ProductAttribute links instead of loading them. product must not be null,
            // because its ProductID is read directly.
            bool result = Factory<ProductAttribute>.Current.GetCount(Expression.Equal("Product.ProductID", product.ProductID)) > 0;
            return result;
        }

        public List<Attribute> GetProductAttributes(Product product)
        {
            // Results are ordered by AttributeID ascending.
            return GetItems(
                 GetProductAttributesCriterion(product),
                 Order.Asc("AttributeID"));
        }

        public ICriterion GetProductAttributesCriterion(Product product)
        {
            if (product != null && product.ProductID.HasValue)
            {
                // Builds a subquery over ProductAttribute that selects this product's attribute
                // IDs, so the outer filter reads AttributeID IN (Attribute.AttributeID where
                // Product.ProductID = id).
                SelectQuery attributesSelect = new SelectQuery(true);
                attributesSelect.AddColumn("Attribute.AttributeID");
                attributesSelect.Where = Expression.Equal("Product.ProductID", product.ProductID);
                attributesSelect.Mapping = EntityInfo<ProductAttribute>.Current;
                ICriterion result = Expression.In("AttributeID", attributesSelect);
                return result;
            }
            // Returns null for a missing or unsaved product, so callers must be ready for a null
            // criterion.
            return null;
        }

        public ICriterion GetCustomerAttributesCriterion()
        {
            return Expression.Equal("IsCustomerAttribute", true);
        }
    }
}
