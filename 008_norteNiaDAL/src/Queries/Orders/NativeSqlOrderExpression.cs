using System.Collections.Generic;
using norteNia.DAL.Adapters;
using norteNia.DAL.MetaData;

namespace norteNia.DAL.Queries.Orders
{
    /// <summary>
    /// A raw SQL sort fragment inserted verbatim into the order clause.
    /// </summary>
    public class NativeSqlOrderExpression : IOrderExpression
    {
        private readonly string sql;
        /// <summary>
        /// Gets the SQL.
        /// </summary>
        /// <value>The SQL.</value>
        public string Sql
        {
            get { return sql; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeSqlOrderExpression"/> class.
        /// </summary>
        /// <param name="sql">The SQL.</param>
        public NativeSqlOrderExpression(string sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// Adds the specified order.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <returns></returns>
        public IOrderExpression Add(IOrderExpression order)
        {
            // This fragment comes first and the given order second.
            return new OrderExpression(this).Add(order);
        }

        /// <summary>
        /// Gets the inner expressions.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IOrderExpression> GetInnerExpressions()
        {
            // Returns no entries, so code enumerating inner orders never sees raw SQL sorts.
            return new IOrderExpression[] {};
        }

        /// <summary>
        /// Builds the expression.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="propertyMapping">The property mapping.</param>
        /// <returns></returns>
        public string BuildExpression(ISqlAdapter adapter, IPropertyMapping propertyMapping)
        {
            return Sql;
        }
    }
}
