using System;
using System.Collections.Generic;
using System.Linq;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Content;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Service.Categories;
using norteNia.Core.Helper;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.Subscriptions
{
    /// <summary>
    /// Singleton factory for customer subscriptions, which grant access to products, categories and
    /// content pages once active and unexpired.
    /// </summary>
    public class CustomerSubscriptionsService : Factory<CustomerSubscription>
    {
        private static readonly Object syncRoot = new Object();
        private static CustomerSubscriptionsService instance;

        public static CustomerSubscriptionsService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new CustomerSubscriptionsService();

                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        #region Constructors

        protected CustomerSubscriptionsService() 
        { }

        #endregion
        #region Methods: Public

        /// <summary>
        /// Gets the active subscriptions.
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <returns></returns>
        public List<CustomerSubscription> GetActiveSubscriptions(Customer customer)
        {
            // Active means flagged active with an expiry date strictly later than now; expired
            // rows are left in place and only filtered out.
            var condition = Expression.And(Expression.Equal(CustomerSubscription.PCustomerID, customer.CustomerID),
                                           Expression.Equal(CustomerSubscription.PIsActive, true));
            condition = Expression.And(condition, Expression.GreatThen(CustomerSubscription.PExpiryDate, DateTimeUtility.Now));

            return GetItems(condition);
        }

        /// <summary>
        /// Gets the pending subscriptions.
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <returns></returns>
        public List<CustomerSubscription> GetPendingSubscriptions(Customer customer)
        {
            // Pending covers every inactive subscription, whatever its expiry date.
            var condition = Expression.And(Expression.Equal(CustomerSubscription.PCustomerID, customer.CustomerID),
                                           Expression.Equal(CustomerSubscription.PIsActive, false));
            return GetItems(condition);
        }

        /// <summary>
        /// Activates the subscriptions.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <returns></returns>
        public List<CustomerSubscription> ActivateSubscriptions(PaymentOrder order)
        {
            // Every subscription linked to the paid order is activated together.
            var condition = Expression.Equal(CustomerSubscription.PPaymentOrderID, order.PaymentOrderID);
            var subscriptions = GetItems(condition);

            foreach (var subscription in subscriptions)
            {
                subscription.IsActive = true;
                // Expiry counts from activation time, not from purchase: Length 30 activated on
                // the 1st expires on the 31st. Calling this again restarts the period.
                subscription.ExpiryDate = DateTimeUtility.Now.AddDays(subscription.Length);
                // The save result is not checked, so one failed save does not stop the others.
                subscription.Save();
            }

            return subscriptions;
        }

        /// <summary>
        /// Determines whether [customer has subscription for category] [the specified customer].
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <param name="category">The category.</param>
        /// <returns>
        /// 	<c>true</c> if [customer has subscription for category] [the specified customer]; otherwise, <c>false</c>.
        /// </returns>
        public bool CustomerHasSubscriptionForCategory(Customer customer, Category category)
        {
            Check.IsNotNull(customer, "customer");
            Check.IsNotNull(category, "category");

            var customerSubscriptions = GetActiveSubscriptions(customer);
            // One query for the active list, then one count query per subscription until a match
            // is found.
            return customerSubscriptions.Any(subscription => IsSubscriptionSuitableForCategory(subscription, category));
        }

        /// <summary>
        /// Determines whether [customer has subscription for product] [the specified customer].
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <param name="product">The product.</param>
        /// <returns>
        /// 	<c>true</c> if [customer has subscription for product] [the specified customer]; otherwise, <c>false</c>.
        /// </returns>
        public bool CustomerHasSubscriptionForProduct(Customer customer, Product product)
        {
            Check.IsNotNull(customer, "customer");
            Check.IsNotNull(product, "product");

            var customerSubscriptions = GetActiveSubscriptions(customer);
            return customerSubscriptions.Any(subscription => IsSubscriptionSuitableForProduct(subscription, product));
        }

        /// <summary>
        /// Determines whether [customer has subscription for product category] [the specified customer].
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <param name="product">The product.</param>
        /// <returns>
        /// 	<c>true</c> if [customer has subscription for product category] [the specified customer]; otherwise, <c>false</c>.
        /// </returns>
        public Boolean CustomerHasSubscriptionForProductCategory(Customer customer, Product product)
        {
            Check.IsNotNull(customer, "customer");
            Check.IsNotNull(product, "product");

            var customerSubscriptions = GetActiveSubscriptions(customer);
            // Access by the product's categories rather than by the product itself; costs a query
            // per category per subscription.
            return customerSubscriptions.Any(subscription => IsSubscriptionSuitableForProductCategory(subscription, product));
        }

        /// <summary>
        /// Determines whether [customer has subscription for content page] [the specified customer].
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <param name="contentPage">The content page.</param>
        /// <returns>
        /// 	<c>true</c> if [customer has subscription for content page] [the specified customer]; otherwise, <c>false</c>.
        /// </returns>
        public bool CustomerHasSubscriptionForContentPage(Customer customer, ContentPage contentPage)
        {
            Check.IsNotNull(customer, "customer");
            Check.IsNotNull(contentPage, "contentPage");

            var customerSubscriptions = GetActiveSubscriptions(customer);
            return customerSubscriptions.Any(subscription => IsSubscriptionSuitableForContentPage(subscription, contentPage));
        }

        /// <summary>
        /// Determines whether [is suitable for subscription] [the specified customer subscription].
        /// </summary>
        /// <param name="customerSubscription">The customer subscription.</param>
        /// <param name="type">The type.</param>
        /// <param name="primaryKeyValue">The primary key value.</param>
        /// <returns>
        /// 	<c>true</c> if [is suitable for subscription] [the specified customer subscription]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSubscriptionSuitable(CustomerSubscription customerSubscription, Type type, int? primaryKeyValue)
        {
            Check.IsNotNull(customerSubscription, "customerSubscription");
            Check.IsNotNull(type, "type");
            Check.IsNotNull(primaryKeyValue, "primaryKeyValue");

            if (type == typeof(Product))
            {
                var product = new Product { ProductID = primaryKeyValue };
                return IsSubscriptionSuitableForProduct(customerSubscription, product);
            }
            if (type == typeof(Category))
            {
                var category = new Category { CategoryID = primaryKeyValue };
                return IsSubscriptionSuitableForCategory(customerSubscription, category);
            }
            if (type == typeof(ContentPage))
            {
                var contentPage = new ContentPage { ContentPageID = primaryKeyValue };
                return IsSubscriptionSuitableForContentPage(customerSubscription, contentPage);
            }

            // Types other than Product, Category and ContentPage never grant access.
            return false;
        }

        /// <summary>
        /// Customers the has subscription for resource.
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <param name="type">The type.</param>
        /// <param name="primaryKeyValue">The primary key value.</param>
        /// <returns></returns>
        public bool CustomerHasSubscriptionForResource(Customer customer, Type type, int? primaryKeyValue)
        {
            Check.IsNotNull(customer, "customer");
            Check.IsNotNull(type, "type");
            Check.IsNotNull(primaryKeyValue, "primaryKeyValue");

            var customerSubscriptions = GetActiveSubscriptions(customer);
            // Generic form of the checks above, for callers holding a type and a key only.
            return customerSubscriptions.Any(subscription => IsSubscriptionSuitable(subscription, type, primaryKeyValue));
        }

        /// <summary>
        /// Determines whether [is suitable for subscription] [the specified customer subscription].
        /// </summary>
        /// <param name="customerSubscription">The customer subscription.</param>
        /// <param name="category">The category.</param>
        /// <returns>
        /// 	<c>true</c> if [is suitable for subscription] [the specified customer subscription]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSubscriptionSuitableForCategory(CustomerSubscription customerSubscription, Category category)
        {
            // Suitable when the subscription's plan lists the category directly; parent and child
            // categories are not considered.
            ICriterion condition = Expression.And(Expression.Equal(SubscriptionCategory.PCategoryID, category.CategoryID),
                                                  Expression.Equal(SubscriptionCategory.PSubscriptionID, customerSubscription.Subscription.SubscriptionID));

            // Reads customerSubscription.Subscription, so a subscription without a plan throws
            // here.
            return Factory<SubscriptionCategory>.Current.GetCount(condition) > 0;
        }

        /// <summary>
        /// Determines whether [is suitable for subscription] [the specified customer subscription].
        /// </summary>
        /// <param name="customerSubscription">The customer subscription.</param>
        /// <param name="product">The product.</param>
        /// <returns>
        /// 	<c>true</c> if [is suitable for subscription] [the specified customer subscription]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSubscriptionSuitableForProduct(CustomerSubscription customerSubscription, Product product)
        {
            ICriterion condition = Expression.And(Expression.Equal(SubscriptionProduct.PProductID, product.ProductID),
                                                  Expression.Equal(SubscriptionProduct.PSubscriptionID, customerSubscription.Subscription.SubscriptionID));
            return Factory<SubscriptionProduct>.Current.GetCount(condition) > 0;
        }

        /// <summary>
        /// Determines whether [is suitable for subscription] [the specified customer subscription].
        /// </summary>
        /// <param name="customerSubscription">The customer subscription.</param>
        /// <param name="contentPage">The content page.</param>
        /// <returns>
        /// 	<c>true</c> if [is suitable for subscription] [the specified customer subscription]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSubscriptionSuitableForContentPage(CustomerSubscription customerSubscription, ContentPage contentPage)
        {
            ICriterion condition = Expression.And(Expression.Equal(SubscriptionContentPage.PContentPageID, contentPage.ContentPageID),
                                                  Expression.Equal(SubscriptionContentPage.PSubscriptionID, customerSubscription.Subscription.SubscriptionID));
            return Factory<SubscriptionContentPage>.Current.GetCount(condition) > 0;
        }

        /// <summary>
        /// Determines whether [is suitable for product category] [the specified customer subscription].
        /// </summary>
        /// <param name="customerSubscription">The customer subscription.</param>
        /// <param name="product">The product.</param>
        /// <returns>
        /// 	<c>true</c> if [is suitable for product category] [the specified customer subscription]; otherwise, <c>false</c>.
        /// </returns>
        public Boolean IsSubscriptionSuitableForProductCategory(CustomerSubscription customerSubscription, Product product)
        {
            // The false argument is passed through unchanged; any single matching category is
            // enough.
            var categories = CategoryService.Instance.GetProductCategories(product.ProductID, false);
            return categories.Any(category => IsSubscriptionSuitableForCategory(customerSubscription, category));
        }
        #endregion

    }
}
