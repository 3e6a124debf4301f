/*
 * Builds query criteria that pick Subscription records by the product, category or content page
 * they are linked to. Each test is a subquery over a link mapping that selects subscription IDs,
 * wrapped in an IN on SubscriptionID. For a product, links to any of its categories also count,
 * joined by OR. The pending lookups AND this with the customer's inactive CustomerSubscription
 * rows and pass the result to the inherited GetUniqueResult or GetItems. The single lazily created
 * instance also becomes Factory<Subscription>.Current.
 */
using System;
using System.Collections.Generic;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Service.Categories;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Content;

namespace Core.DBO.Service.Subscriptions
{
  public class SubscriptionsService : Factory<Subscription>
  {
    private static SubscriptionsService instance;

    public static SubscriptionsService Instance
    {
      get 
      {
        // The lock stops concurrent first calls from creating two instances, and Current is
        // assigned in the same locked block, so both are set together.
        lock(syncRoot)
        {
          if(instance == null)
          {
            instance = new SubscriptionsService();
            
            // set the generic current to be pointed to the instance just created
            Current = (Factory<Subscription>) instance; 
          }
          return instance;
        }
      }
    }
    
    /// <summary>
    /// Protected, so code outside the class and its subclasses gets the service only through
    /// Instance.
    /// </summary>
    protected SubscriptionsService()
    {

    }

    private static readonly object syncRoot = new Object();

    #region subscription item has product

    /// <summary>
    /// Picks the criterion by exact Type equality. A type derived from Product, Category or
    /// ContentPage falls through to the exception, and so does a null type. The Product case also
    /// matches subscriptions on the product's categories.
    /// </summary>
    public ICriterion SubscriptionIsForEntity(Type entityType, int entityID)
    {
      if(entityType == typeof(Product))
      {
        return SubscriptionIsForProductOrProductCategoryCriterion(entityID);
      }
      else if(entityType == typeof(Category))
      {
        return SubscriptionIsForCategoryCriterion(entityID);
      }
      else if(entityType == typeof(ContentPage))
      {
        return SubscriptionIsForContentPageCriterion(entityID);
      }
      throw new ArgumentException("Entity type is not supported", "entityType");
    }

    public ICriterion SubscriptionIsForProductCriterion(int productID)
    {
      // Yields SubscriptionID IN (subscription IDs of SubscriptionProduct rows for productID), for
      // use on a query over Subscription.
      SelectQuery query = new SelectQuery(true);
      query.Mapping = EntityInfo<SubscriptionProduct>.Current;
      query.AddColumn("Subscription.SubscriptionID");
      query.Where = Expression.Equal("Product.ProductID", productID);
      return Expression.In("SubscriptionID", query);
    }
    
    /// <summary>
    /// Example: product 5 in categories 2 and 3 matches subscriptions linked directly to product 5,
    /// or to category 2 or 3.
    /// </summary>
    public ICriterion SubscriptionIsForProductOrProductCategoryCriterion(int productID)
    {
      // The category list is fetched now, while the criterion is built, so later category changes
      // do not affect a criterion that is already held.
      ICriterion productCategories = SubscriptionIsForProductCategoriesCriterion(productID);
      ICriterion subscriptionProduct = SubscriptionIsForProductCriterion(productID);
      return Expression.Or(productCategories, subscriptionProduct);
    }

    public ICriterion SubscriptionIsForCategoryCriterion(int categoryID)
    {
      // Matches only direct links to this category; unlike the product case, no other categories
      // are added.
      SelectQuery query = new SelectQuery(true);
      query.Mapping = EntityInfo<SubscriptionCategory>.Current;
      query.AddColumn("Subscription.SubscriptionID");
      query.Where = Expression.Equal("Category.CategoryID", categoryID);
      return Expression.In("SubscriptionID", query);
    }

    /// <summary>
    /// Creates a criterion for query to load subscription for a specicified ContentPage
    /// </summary>
    public ICriterion SubscriptionIsForContentPageCriterion(int contentPageID)
    {
      SelectQuery query = new SelectQuery(true);
      query.Mapping = EntityInfo<SubscriptionContentPage>.Current;
      query.AddColumn("Subscription.SubscriptionID");
      query.Where = Expression.Equal("ContentPage.ContentPageID", contentPageID);
      return Expression.In("SubscriptionID", query);
    }
  
    #endregion

    #region Offer

    /// <summary>
    /// Returns criterion for filtering SubscriptionOffers by the specified subscriptions
    /// </summary>
    public ICriterion SubscriptionOfferIsForSubscriptions(ICriterion subscriptionCriterion)
    {
      // Runs subscriptionCriterion against the Subscription mapping, then returns an IN on the
      // Subscription.SubscriptionID path. The result therefore filters an entity that holds a
      // Subscription reference, not Subscription itself.
      SelectQuery query = new SelectQuery(true);
      query.Mapping = EntityInfo<Subscription>.Current;
      query.AddColumn("SubscriptionID");
      query.Where = subscriptionCriterion;
      return Expression.In("Subscription.SubscriptionID", query);
    }


    /// <summary>
    /// Returns the pending subscription
    /// </summary>
    /// <param name="customer">customer</param>
    /// <param name="resourceID">resourceID</param>
    /// <param name="resourceType">resourceType</param>
    public Subscription GetPendingSubscription(Customer customer, Type resourceType, int resourceID)
    {
      // Pending means a CustomerSubscription row for this customer with IsActive false. A null
      // customer throws NullReferenceException when CustomerID is read.
      SelectQuery customerSubscriptions = new SelectQuery(true);
      customerSubscriptions.Mapping = EntityInfo<CustomerSubscription>.Current;
      customerSubscriptions.AddColumn("Subscription.SubscriptionID");
      customerSubscriptions.Where = Expression.And(Expression.Equal("Customer.CustomerID", customer.CustomerID), Expression.Equal("IsActive", false));
        
      // SubscriptionIsForEntity runs before GetUniqueResult, so an unsupported resourceType throws
      // ArgumentException before the subscription query.
      ICriterion condition = Expression.And(Expression.In("SubscriptionID", customerSubscriptions), SubscriptionIsForEntity(resourceType, resourceID));

      return GetUniqueResult(condition);
    }

    public List<Subscription> GetPendingSubscriptions(Customer customer)
    {
      // Same pending subquery as GetPendingSubscription but without a resource filter, so the two
      // conditions must be changed together.
      SelectQuery customerSubscriptions = new SelectQuery(true);
      customerSubscriptions.Mapping = EntityInfo<CustomerSubscription>.Current;
      customerSubscriptions.AddColumn("Subscription.SubscriptionID");
      customerSubscriptions.Where = Expression.And(Expression.Equal("Customer.CustomerID", customer.CustomerID), Expression.Equal("IsActive", false));

      return GetItems(Expression.In("SubscriptionID", customerSubscriptions));
    }

    /// <summary>
    /// Returns criterion for indentifying subscription that relevant to specified product
    /// including subscription on whole product categories in which product belongs
    /// </summary>
    private ICriterion SubscriptionIsForProductCategoriesCriterion(int productID)
    {
      //get all categories ids that given product belongs to
      List<Category> categories = Core.DBO.Service.Categories.CategoryService.Instance.GetProductCategories(productID, true);
      // Categories whose CategoryID is null are skipped, so the IN list holds only set IDs.
      List<int> categoryIDs = new List<int>();
      foreach (Category category in categories)
      {
        if (category.CategoryID != null)
        {
          categoryIDs.Add(category.CategoryID.Value);
        }
      }
      //select subscriptions for all categories in which given product belongs to
      SelectQuery query = new SelectQuery(true);
      query.Mapping = EntityInfo<SubscriptionCategory>.Current;
      query.AddColumn("Subscription.SubscriptionID");
      query.Where = Expression.In("Category.CategoryID", categoryIDs);
      return Expression.In("SubscriptionID", query);
    }

    #endregion
  }
}
