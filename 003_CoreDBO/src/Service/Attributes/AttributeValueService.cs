/*
 * Factory for attribute values, with a lazily created singleton that also becomes Current. It
 * builds criteria for the values of one attribute under a given parent value. It checks that a
 * value is unique within its attribute. It also loads the values a customer profile holds,
 * reaching them through CustomerAttributeValue link rows with an IN subquery.
 */
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;

namespace Core.DBO.Service.Attributes
{
    public class AttributeValueService : Factory<AttributeValue>
    {
        private static readonly object syncRoot = new object();
        private static AttributeValueService instance;

        public static AttributeValueService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new AttributeValueService();
                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Protected, so outside code obtains the service through Instance.
        /// </summary>
        protected AttributeValueService()
        {

        }

        public ICriterion GetAttributeValuesCriterion(Attribute attribute, AttributeValue parentAttributeValue)
        {
            // Both arguments must be non-null, because their IDs are read directly.
            return Expression.And(
                Expression.Equal("AttributeID", attribute.AttributeID),
                Expression.Equal("ParentValue.AttributeValueID", parentAttributeValue.AttributeValueID));
        }

        public bool IsValueUnique(int? attributeValueID, int? attributeID, string value)
        {
            ICriterion condition =
                Expression.And(
                    Expression.Equal("AttributeID", attributeID),
                    Expression.Equal("Value", value));

            // When an existing value is edited, its own row is excluded, so saving it unchanged is
            // not a duplicate. For example, ID 7 with "Red" ignores row 7 and passes only if no
            // other row of that attribute holds "Red".
            if (attributeValueID.HasValue)
            {
                condition = Expression.And(
                    condition,
                    Expression.NotEqual("AttributeValueID", attributeValueID));
            }

            // True only when no row matches. For a new value with no ID, any row with the same
            // attribute and value makes the result false.
            return Current.GetCount(condition) == 0;
        }

        public List<AttributeValue> GetAttributeValuesForCustomer(CustomerProfile customerProfile)
        {
            // Returns an empty list, not null, when the profile is missing or unsaved.
            if (customerProfile == null
                || customerProfile.CustomerProfileID == null)
            {
                return new List<AttributeValue>();
            }
            // The subquery selects AttributeValue.AttributeValueID from the CustomerAttributeValue
            // rows of this profile, and the outer query keeps values whose ID is among them.
            SelectQuery subSelectQuery = new SelectQuery(true);
            subSelectQuery.Mapping = EntityInfo<CustomerAttributeValue>.Current;            
            subSelectQuery.AddColumn("AttributeValue.AttributeValueID");
            subSelectQuery.Where = Expression.Equal("CustomerProfile.CustomerProfileID", customerProfile.CustomerProfileID);
            return Current.GetItems(Expression.In("AttributeValueID", subSelectQuery));
        }

        public ICriterion GetProductsByAttributeValueCriterion(AttributeValue attributeValue)
        {
            if (attributeValue != null
                && (attributeValue.AttributeID != null 
                    || attributeValue.AttributeValueID.HasValue))
            {
                return
                    Expression.In("ProductID", GetProductIDsQuery(attributeValue));
            }
            return null;
        }

        private static SelectQuery GetProductIDsQuery(AttributeValue attributeValue)
        {
            return null;
        }
    }
}
