/*
 * Decides whether a discount code applies to a customer and an order, and builds the criteria for
 * those checks. A single-use code fails once the customer has a dispatched or pending order
 * carrying it. Otherwise the code applies through a customer link (when the site option allows
 * it), a product link, or a category link of any ordered product. Lookups by code and by customer
 * skip codes with no positive amount or with a past expiry date. Saving a code that is not a
 * percentage removes its category and customer links.
 */
using System;
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Discount;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.BLL.Payment;
using Core.DBO.Entity.Orders;
using Core.DBO.Static;
using norteNia.Core.EventArguments;
using norteNia.Core.Utilities;

namespace Core.DBO.Service.Discount
{
    public class DiscountCodeService : Factory<DiscountCode>
    {
        private static DiscountCodeService instance;
        private static readonly object syncRoot = new Object();

        public static DiscountCodeService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new DiscountCodeService();
                        DiscountCodeService.Current = instance;
                    }
                    return instance;
                }
            }
        }

        protected DiscountCodeService()
        {
            EntitySaved += new EventHandler<EventArgs<DiscountCode>>(DiscountCodeService_EntitySaved);
        }

        private static void DiscountCodeService_EntitySaved(object sender, EventArgs<DiscountCode> e)
        {
            DiscountCode discountCode = e.Item;
            // A code that is not a percentage loses all its category and customer links on each
            // save, so those links only survive on percentage codes.
            if (discountCode.IsPercent == false)
            {
                Factory<DiscountCodeCategory>.Current.Delete(Expression.Equal("DiscountCode.DiscountCodeID", discountCode.DiscountCodeID));
                Factory<DiscountCodeCustomer>.Current.Delete(Expression.Equal("DiscountCode.DiscountCodeID", discountCode.DiscountCodeID));
            }
        }

        public bool IsDiscountForProduct(DiscountCode discount, int productID)
        {
            // Needs a product link for this code whose code has not expired. The expiry test runs
            // through the link's DiscountCode path, which is why the link-rooted condition is
            // used.
            return Factory<DiscountCodeProduct>.Current.GetCount
                (Expression.And(Expression.Equal("DiscountCode.DiscountCodeID", discount.DiscountCodeID),
                Expression.And(Expression.Equal("Product.ProductID", productID),
                DiscountCategoryExpiryDateCondition))) > 0;
        }

        public bool IsDiscountForCategories(DiscountCode discount, List<int> productsID)
        {
            // The subquery gathers every category of any listed product, so a single count query
            // tells whether the code is linked to at least one of them.
            SelectQuery query = new SelectQuery(true);
            query.Mapping = EntityInfo<ProductCategory>.Current;
            query.AddColumn("Category.CategoryID");
            query.Where = Expression.In("Product.ProductID", productsID);
            return Factory<DiscountCodeCategory>.Current.GetCount(Expression.And(Expression.Equal("DiscountCode.DiscountCodeID", discount.DiscountCodeID), Expression.In("Category.CategoryID", query))) > 0;
        }

        public List<Product> GetProductsWithCategoryDiscount(string discountCode, List<int> productsID)
        {
            // This is a correlated subquery: for each product-category row it checks that a
            // category link exists for this code text on that same category.
            SelectQuery subQuery = new SelectQuery(true);
            subQuery.Mapping = EntityInfo<DiscountCodeCategory>.Current;
            subQuery.Where = Expression.And(Expression.Equal("DiscountCode.Code", discountCode),
                Expression.Equal("Category.CategoryID",
                Expression.Property("Category.CategoryID", EntityInfo<ProductCategory>.Current)));

            SelectQuery query = new SelectQuery(true);
            query.Mapping = EntityInfo<ProductCategory>.Current;
            query.AddColumn("Product.ProductID");
            query.Where = Expression.Exists(subQuery);


            // A product comes back only when it is both filed under a discounted category and
            // among the given IDs.
            return Factory<Product>.Current.GetItems(
                    Expression.And(
                        Expression.In("ProductID", query),
                        Expression.In("ProductID", productsID)
                    )
                );
        }

        public bool IsDiscountForCustomer(DiscountCode discount, Customer customer)
        {
            // The link must exist, and the code itself must have a positive amount and must not be
            // expired.
            DiscountCodeCustomer discountCodeCustomer =
               Factory<DiscountCodeCustomer>.Current.GetUniqueResult(
                   Expression.And(Expression.And(Expression.Equal("DiscountCode.DiscountCodeID", discount.DiscountCodeID),
                       Expression.Equal("Customer.CustomerID", customer.CustomerID)),
                       Expression.And(
                           Expression.GreatThen("DiscountCode.Amount", 0),
                           DiscountCustomerExpiryDateCondition
                       ))
                   );

            return (discountCodeCustomer != null);
        }

        public bool IsDiscountValidBySingleProperty(DiscountCode discount, Customer customer)
        {
            if (discount.Single == false)
                return true;
            return IsSingleDiscountValid(discount, customer);
        }

        /// <summary>
        /// Counts the customer's orders, matched through the customer profile, that are dispatched
        /// or pending and carry this code. Any such order makes the single-use code invalid, while
        /// orders in other statuses do not use it up. The customer must have a profile loaded,
        /// since its ID is read directly.
        /// </summary>
        private bool IsSingleDiscountValid(DiscountCode discount, Customer customer)
        {
            ICriterion orderUsesDiscountCriterion = BuildOrderUsesDiscountCriterion(discount);

            ICriterion criterion = Expression.Equal("CustomerProfile.CustomerProfileID", customer.CustomerProfile.CustomerProfileID);
            ICriterion statusCriterion = Expression.Or(Expression.Equal("PaymentOrderStatus.PaymentOrderStatusID", PaymentOrderStatuses.Dispatched), Expression.Equal("PaymentOrderStatus.PaymentOrderStatusID", PaymentOrderStatuses.Pending));

            SelectQuery query = new SelectQuery();
            query.Mapping = EntityInfo<PaymentOrder>.Current;
            query.Where = Expression.And(Expression.And(orderUsesDiscountCriterion, criterion), statusCriterion);
            int count = Factory<PaymentOrder>.Current.GetCount(query);
            return (count == 0);
        }

        private ICriterion BuildOrderUsesDiscountCriterion(DiscountCode discount)
        {
            // Ties the inner order-discount row to the outer order by ID, so the EXISTS holds only
            // for orders that list this code among their discounts.
            ICriterion orderDiscountCriterion = Expression.Equal("PaymentOrder.PaymentOrderID", Expression.Property("PaymentOrderID", EntityInfo<PaymentOrder>.Current));
            orderDiscountCriterion = Expression.And(orderDiscountCriterion, Expression.Equal("DiscountCode.DiscountCodeID", discount.DiscountCodeID.ToString()));
            return Expression.Exists(new SelectQuery(true)
            {
                Mapping = EntityInfo<OrderDiscount>.Current,
                Where = orderDiscountCriterion
            });
        }

        /// <summary>
        /// Runs the checks in order, and the first decisive one wins. A spent single-use code is
        /// rejected at once. Next comes the customer link, checked only while the site option is
        /// on. Then the method runs one product-link query per line and stops at the first match.
        /// Last is a single category query over all lines. Each line must carry a ProductID,
        /// because reading Value of an empty nullable throws.
        /// </summary>
        public bool IsDiscountValid(DiscountCode discount, Customer customer, List<IOrderItem> paymentOrderItems)
        {
            if (IsDiscountValidBySingleProperty(discount, customer) == false)
                return false;

            if (SiteOptionsCollection.Instance.CheckOption(Static.SiteOptions.CustomerDiscountEnabled) == true && IsDiscountForCustomer(discount, customer) == true)
                return true;

            foreach (IOrderItem paymentOrderItem in paymentOrderItems)
            {
                if (IsDiscountForProduct(discount, paymentOrderItem.ProductID.Value) == true)
                    return true;
            }

            List<int> productsID = new List<int>();
            foreach (IOrderItem paymentOrderItem in paymentOrderItems)
            {
                productsID.Add(paymentOrderItem.ProductID.Value);
            }
            return IsDiscountForCategories(discount, productsID);
        }


        public DiscountCodeCustomer GetCustomerDiscountCode(DiscountCode discount, int customerID)
        {
            // Uses the same match as the customer check, but takes a customer ID and returns the
            // link itself.
            return Factory<DiscountCodeCustomer>.Current.GetUniqueResult(
                   Expression.And(Expression.And(Expression.Equal("DiscountCode.DiscountCodeID", discount.DiscountCodeID),
                       Expression.Equal("Customer.CustomerID", customerID)),
                       Expression.And(
                           Expression.GreatThen("DiscountCode.Amount", 0),
                           DiscountCustomerExpiryDateCondition
                       ))
                   );

        }

        public DiscountCode GetDiscountByCode(string discountCode)
        {
            // Matches the code text, and finds the code only when its amount is positive and it
            // has not expired.
            return GetUniqueResult(Expression.And(Expression.Equal("Code", discountCode), Expression.And(Expression.GreatThen("Amount", 0), ExpiryDateCondition)));
        }

        /// <summary>
        /// Lets a code through when ExpiryDate is later than the start of yesterday, or is unset. A
        /// code dated today at midnight still passes, and one dated yesterday at midnight fails.
        /// The current date is read each time the condition is built.
        /// </summary>
        public static ICriterion ExpiryDateCondition
        {
            get
            {
                return
                Expression.Or(Expression.GreatThen("ExpiryDate", DateTimeUtility.Now.Date.AddDays(-1)),
                        Expression.Equal("ExpiryDate", (IValueableExpression)null)
                    );
            }
        }

        /// <summary>
        /// Applies the same test through the DiscountCode path, for queries rooted at a link
        /// entity. The category and customer versions below are identical.
        /// </summary>
        public static ICriterion DiscountProductExpiryDateCondition
        {
            get
            {
                return
                Expression.Or(Expression.GreatThen("DiscountCode.ExpiryDate", DateTimeUtility.Now.Date.AddDays(-1)),
                        Expression.Equal("DiscountCode.ExpiryDate", (IValueableExpression)null)
                    );
            }
        }

        public static ICriterion DiscountCategoryExpiryDateCondition
        {
            get
            {
                return
                Expression.Or(Expression.GreatThen("DiscountCode.ExpiryDate", DateTimeUtility.Now.Date.AddDays(-1)),
                        Expression.Equal("DiscountCode.ExpiryDate", (IValueableExpression)null)
                    );
            }
        }

        public static ICriterion DiscountCustomerExpiryDateCondition
        {
            get
            {
                return
                Expression.Or(Expression.GreatThen("DiscountCode.ExpiryDate", DateTimeUtility.Now.Date.AddDays(-1)),
                        Expression.Equal("DiscountCode.ExpiryDate", (IValueableExpression)null)
                    );
            }
        }
    }
}
