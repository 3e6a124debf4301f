using System.Collections.Generic;
using norteNia.DAL.Adapters;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;

namespace norteNia.DAL.Queries
{
    /// <summary>
    /// Select sql query.
    /// </summary>
    public class SelectQuery : ISqlQuery
    {
        /// <summary>
        /// Null until the first AddColumn call, which creates it lazily.
        /// </summary>
        private List<IColumn> columns;
        private ICriterion where;
        private IOrderExpression order;
        /// <summary>
        /// Paging is made of StartIndex and MaxCount; a null MaxCount sets no row limit here, and
        /// how both are rendered is left to the adapter.
        /// </summary>
        private int startIndex;
        private int? maxCount;
        private bool isSubQuery;
        /// <summary>
        /// Separate from the mapping passed to GenrateSql, which is the one actually handed to the
        /// adapter.
        /// </summary>
        private IPropertyMapping mapping;

        /// <summary>
        /// Gets or sets columns to be selected.
        /// </summary>
        public List<IColumn> Columns
        {
            get { return columns; }
            // The list is stored without a copy, so later changes by the caller change the query.
            set { columns = value; }
        }

        /// <summary>
        /// Filter condition.
        /// </summary>
        public ICriterion Where
        {
            get { return @where; }
            set { @where = value; }
        }

        /// <summary>
        /// Sorting order.
        /// </summary>
        public IOrderExpression Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// Gets or sets start index.
        /// </summary>
        public int StartIndex
        {
            get { return startIndex; }
            set { startIndex = value; }
        }

        /// <summary>
        /// Gets or sets max count.
        /// </summary>
        public int? MaxCount
        {
            get { return maxCount; }
            set { maxCount = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SelectQuery()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="isSubQuery">True,if it's a sub query.</param>
        public SelectQuery(bool isSubQuery)
        {
            this.isSubQuery = isSubQuery;
        }

        /// <summary>
        /// Gets or sets <code>True</code> if it's a sub query.
        /// </summary>
        public bool IsSubQuery
        {
            get { return isSubQuery; }
            set { isSubQuery = value; }
        }

        /// <summary>
        /// Adds new column to query.
        /// </summary>
        /// <param name="column">Column to be added.</param>
        /// <returns>Returns <code>this</code>.</returns>
        public SelectQuery AddColumn(IColumn column)
        {
            if (columns == null)
            {
                columns = new List<IColumn>();
            }
            columns.Add(column);
            return this;
        }
        /// <summary>
        /// Adds new column to query.
        /// </summary>
        /// <param name="propertyName">Property column to be added.</param>
        /// <returns>Returns <code>this</code>.</returns>
        public SelectQuery AddColumn(string propertyName)
        {
            // Same lazy creation as the other overload, so either overload may be called first.
            if (columns == null)
            {
                columns = new List<IColumn>();
            }
            columns.Add(new PropertyColumn(propertyName));
            return this;
        }

        /// <summary>
        /// Adds new condition to the query with <code>And</code> logical operator.
        /// </summary>
        /// <param name="condition">Condition to be added.</param>
        /// <returns>Returns new condition.</returns>
        public ICriterion AddWhereClause(ICriterion condition)
        {
            // The first condition is stored as is; later ones are combined with AND.
            if (Where == null)
            {
                Where = condition;
            }
            else
            {
                // The new condition becomes the left operand of And, so conditions end up in
                // reverse order of adding.
                Where = condition.And(where);
            }

            // Returns the combined criterion, not the condition that was passed in.
            return Where;
        }

        /// <summary>
        /// Adds new ORDER BY expression.
        /// </summary>
        /// <param name="orderExpression">Order expression to be added.</param>
        /// <returns>Returns new order expression.</returns>
        public IOrderExpression AddOrder(IOrderExpression orderExpression)
        {
            // The first order expression is stored as is; later ones are chained with Add so they
            // sort after the earlier ones.
            if (Order == null)
            {
                Order = orderExpression;
            }
            else
            {
                Order = Order.Add(orderExpression);
            }

            return Order;
        }

        /// <summary>
        /// An instance of <see cref="IPropertyMapping"/> which is holded by this instance of <see cref="ISqlQuery"/>.
        /// </summary>
        public IPropertyMapping Mapping
        {
            get { return mapping; }
            set { mapping = value; }
        }

        /// <summary>
        /// Generates sql string related to specified sql adapter and mapping.
        /// </summary>
        /// <param name="adapter">Used for sql query generation.</param>
        /// <param name="mapping">Use for column name retrieval.</param>
        /// <returns>Generated sql code string.</returns>
        public string GenrateSql(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            // SQL generation is left entirely to the adapter, which reads the columns, filter,
            // order and paging from this query.
            return adapter.GenerateSelectQuery(this, mapping);
        }
    }
}
