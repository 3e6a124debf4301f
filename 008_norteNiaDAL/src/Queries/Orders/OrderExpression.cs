using System;
using System.Collections.Generic;
using System.Text;
using norteNia.DAL.Adapters;
using norteNia.DAL.MetaData;

namespace norteNia.DAL.Queries.Orders
{
    /// <summary>
    /// "Order by" part of select query.
    /// </summary>
    public class OrderExpression : IOrderExpression
    {
        private readonly List<IOrderExpression> orders = new List<IOrderExpression>();

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderExpression"/> class.
        /// </summary>
        public OrderExpression()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderExpression"/> class.
        /// </summary>
        /// <param name="order">The order.</param>
        public OrderExpression(IOrderExpression order)
        {
            // A null order leaves the list empty, since Add ignores null.
            Add(order);
        }

        #region IOrderExpression Members

        /// <summary>
        /// Adds the specified order.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <returns></returns>
        IOrderExpression IOrderExpression.Add(IOrderExpression order)
        {
            return Add(order);
        }

        /// <summary>
        /// Gets the inner expressions.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IOrderExpression> GetInnerExpressions()
        {
            List<IOrderExpression> result = new List<IOrderExpression>(orders.Count);
            foreach (IOrderExpression expression in orders)
            {
                // Flattens nested lists so the result holds only single entries.
                result.AddRange(expression.GetInnerExpressions());
            }
            return result;
        }

        /// <summary>
        /// Builds the expression.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="propertyMapping">The property mapping.</param>
        /// <returns></returns>
        public string BuildExpression(ISqlAdapter adapter, IPropertyMapping propertyMapping)
        {
            StringBuilder result = new StringBuilder();

            int position = 0;
            foreach(IOrderExpression expression in orders)
            {
                // Joins entries with ", " and no trailing separator; an empty list gives an empty
                // string.
                if(position != orders.Count - 1)
                {
                    result.AppendFormat("{0}, ", expression.BuildExpression(adapter, propertyMapping));
                } else
                {
                    result.Append(expression.BuildExpression(adapter, propertyMapping));
                }
                position++;
            }
            return result.ToString();
        }
        #endregion
        /// <summary>
        /// Adds the specified order.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <returns></returns>
        public OrderExpression Add(IOrderExpression order)
        {
            if (order != null)
            {
                // Nulls are dropped, so the order of the rest is kept as added.
                orders.Add(order);
            }
            return this;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();

            int position = 0;
            // The cast throws for any entry that is not an Order, such as raw SQL or a nested
            // list.
            foreach (Order order in orders)
            {
                if (position != orders.Count - 1)
                {
                    result.AppendFormat("{0}, ", order);
                } else
                {
                    result.Append(order.ToString());
                }
                position++;
            }
            return result.ToString();
        }
    }
}
