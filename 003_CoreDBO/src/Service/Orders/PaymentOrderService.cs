/*
 * Reports order totals and averages, builds payment-type filters and answers small per-order
 * questions for payment orders. Each aggregate method builds a one-column SUM or AVG query over
 * stored orders. The query keeps only rows whose IsDebugObject matches the current IsDebugMode,
 * and runs as a scalar through the shared database. The Instance accessor creates the service once
 * under a lock and registers it as Current, so callers that reach the factory through Current get
 * this same object.
 */
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using norteNia.BLL.Payment;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.Constants;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.Orders
{
    public class PaymentOrderService : Factory<PaymentOrder>
    {
        private static PaymentOrderService instance;
        private static readonly object syncRoot = new object();

        public static PaymentOrderService Instance
        {
            get
            {
                // The lock is taken on every access, so only the first caller creates and
                // registers the instance and all later callers get that object back.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new PaymentOrderService();
                        Current = instance;
                    }

                    return instance;
                }
            }
        }

        public decimal GetTotalAmount()
        {
            SelectQuery query = new SelectQuery();
            // The single selected column is a SUM function applied to the GrandTotal property.
            query.AddColumn(new FunctionColumn(Config<SqlConstants>.Current.Sum, Expression.Property("GrandTotal")));
            query.Where = Expression.Equal("IsDebugObject", IsDebugMode);

            return Database.Current.ExecuteScalar<decimal>(query, PropertyMapping);
        }

        public decimal GetTotalVAT()
        {
            SelectQuery query = new SelectQuery();
            query.AddColumn(new FunctionColumn(Config<SqlConstants>.Current.Sum, Expression.Property("VAT")));
            query.Where = Expression.Equal("IsDebugObject", IsDebugMode);

            return Database.Current.ExecuteScalar<decimal>(query, PropertyMapping);
        }

        public decimal GetAverageAmount()
        {
            SelectQuery query = new SelectQuery();
            query.AddColumn(new FunctionColumn(Config<SqlConstants>.Current.Average, Expression.Property("GrandTotal")));
            query.Where = Expression.Equal("IsDebugObject", IsDebugMode);

            return Database.Current.ExecuteScalar<decimal>(query, PropertyMapping);
        }

        /// <summary>
        /// Wraps condition in a subquery that selects PaymentTypeID from payment types, and returns
        /// an IN test on the order's PaymentType.PaymentTypeID, so an order matches only when its
        /// payment type satisfies condition.
        /// </summary>
        public ICriterion BuildPaymentTypesCondition(ICriterion condition)
        {
            var query = new SelectQuery(true);
            query.Mapping = EntityInfo<PaymentType>.Current;
            query.Where = condition;
            query.AddColumn("PaymentTypeID");

            return Expression.In("PaymentType.PaymentTypeID", query);
        }

        /// <summary>
        /// Items can be changed only while an invoice order is still open; any other payment route,
        /// or a completed order, gives false.
        /// </summary>
        public bool OrderItemsAreEditable(PaymentOrder order)
        {
            return order.IsByInvoice && !order.IsCompleted;
        }

        /// <summary>
        /// True if at least one item is digital; an order with no items gives false. The loop keeps
        /// visiting items after a match, which does not change the result.
        /// </summary>
        public bool OrderIsDownloadable(IOrder order)
        {
            bool hasDigitalProduct = false;
            foreach (IOrderItem item in order.Items)
            {
                if (item.IsDigital)
                {
                    hasDigitalProduct = true;
                }
            }

            return hasDigitalProduct;
        }

        /// <summary>
        /// Returns the files attached to the item's product, leaving out preview files.
        /// </summary>
        public System.Collections.Generic.IList<ProductFile> GetProductFiles(IOrderItem orderItem)
        {
            return Factory<ProductFile>.Current.GetItems(
                Expression.And(
                    Expression.Equal("ProductID", orderItem.ProductID),
                    Expression.Equal("IsPreview", false)));
        }
    }
}
