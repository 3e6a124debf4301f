/*
 * Counts and checks wish-list items for a customer. Every query filters on Customer.CustomerID.
 * The shared singleton is created lazily under a lock and also published as Current.
 */
#region Using Directives

using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.WishList;
using norteNia.DAL.BusinessObjects;

#endregion

namespace Core.DBO.Service.WishList
{
    public class WishItemService : Factory<WishItem>
    {
        private static readonly object syncRoot = new object();

        private static WishItemService instance;

        public static WishItemService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new WishItemService();
                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        protected WishItemService()
        {
        }

        public int GetWishListSize(Customer customer)
        {
            ICriterion criterion = Expression.Equal("Customer.CustomerID", customer.CustomerID);
            return GetCount(criterion);
        }

        public bool IsInWishList(Customer customer, Product product)
        {
            // Combines the customer and product filters with And. Any count above zero means the
            // product is on the list, so duplicate rows still give true.
            ICriterion criterion = Expression.And(Expression.Equal("Customer.CustomerID", customer.CustomerID), Expression.Equal("Product.ProductID", product.ProductID));
            return GetCount(criterion) > 0;
        }

        /// <summary>
        /// The same customer criterion that GetWishListSize counts with, returned unexecuted so
        /// callers can use it in their own queries.
        /// </summary>
        public ICriterion BuildCustomerWishListCondition(Customer customer)
        {
            return Expression.Equal("Customer.CustomerID", customer.CustomerID);
        }
    }
}
