using norteNia.Core.Config.Constants;
using norteNia.DAL.Adapters;
using norteNia.DAL.Constants;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;

namespace norteNia.DAL.Queries.Orders
{
    /// <summary>
    /// "Order by" part of select query.
    /// </summary>
    public class Order : IOrderExpression
    {
        readonly Property property;
        bool isAscending = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="Order"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public Order(string propertyName)
        {
            property = Expression.Property(propertyName);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Order"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="isAscending">if set to <c>true</c> is ascending.</param>
        public Order(string propertyName, bool isAscending)
        {
            property = Expression.Property(propertyName);
            this.isAscending = isAscending;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is ascending.
        /// </summary>
        /// <value>
        /// <b>true</b> if this instance is ascending; otherwise, <b>false</b>.
        /// </value>
        public bool IsAscending
        {
            get { return isAscending; }
            set { isAscending = value; }
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <value>The property.</value>
        public Property Property
        {
            get { return property; }
        }

        /// <summary>
        /// Create ascending order.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        public static IOrderExpression Asc(string propertyName)
        {
            return new Order(propertyName, true);
        }

        /// <summary>
        /// Create descending order.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        public static IOrderExpression Desc(string propertyName)
        {
            return new Order(propertyName, false);
        }

        /// <summary>
        /// Create the order with native sql expression.
        /// </summary>
        /// <param name="sql">The SQL.</param>
        /// <returns>IOrderExpression.</returns>
        public static IOrderExpression NativeSql(string sql)
        {
            return new NativeSqlOrderExpression(sql);
        }

        /// <summary>
        /// Create a random order
        /// </summary>
        /// <returns>IOrderExpression.</returns>
        public static IOrderExpression Random()
        {
            // Sorting by the configured new-id function gives a random row order.
            return new NativeSqlOrderExpression(Config<SqlConstants>.Current.NewId);
        }

        #region IOrderExpression Members

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Relies on Property.ToString for the name, not the mapped column.
            return isAscending ? string.Format("{0} {1}", Property, Config<SqlConstants>.Current.AscendingOrder)
                               : string.Format("{0} {1}", Property, Config<SqlConstants>.Current.DescendingOrder);
        }

        /// <summary>
        /// Builds the composite field order.
        /// </summary>
        /// <param name="fieldInfo">The field info.</param>
        /// <returns></returns>
        public IOrderExpression BuildCompositeFieldOrder(CompositeFieldInfo fieldInfo)
        {
            IOrderExpression result = null;
            // Expands a composite field into one order per sub-property, all in the same
            // direction; zero sub-properties yield null.
            foreach (string prop in fieldInfo.Properties)
            {
                if (result == null)
                {
                    result = new Order(prop, IsAscending);
                }
                else
                {
                    result = result.Add(new Order(prop, IsAscending));
                }
            }
            return result;
        }

        /// <summary>
        /// Adds the specified order.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <returns></returns>
        public IOrderExpression Add(IOrderExpression order)
        {
            IOrderExpression resultOrder;
            if (order != null)
            {
                // This comes first, followed by the given order.
                resultOrder= new OrderExpression(this).Add(order);
            }
            else
            {
                // Adding null returns this unchanged rather than wrapping it.
                resultOrder = this;
            }
            return resultOrder;
        }

        /// <summary>
        /// Gets the inner expressions.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerable<IOrderExpression> GetInnerExpressions()
        {
            return new IOrderExpression[] { this };
        }

        /// <summary>
        /// Builds the expression.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="propertyMapping">The property mapping.</param>
        /// <returns></returns>
        public string BuildExpression(ISqlAdapter adapter, IPropertyMapping propertyMapping)
        {
            // Composite fields are sorted by each of their parts in turn instead of a single
            // column.
            IMetaInfo info = propertyMapping[Property.PropertyName];
            if (info is CompositeFieldInfo)
            {
                return BuildCompositeFieldOrder((info as CompositeFieldInfo)).
                    BuildExpression(adapter, propertyMapping);
            }
            return isAscending
                       ? string.Format("{0} {1}", property.BuildExpression(adapter, propertyMapping),
                                       Config<SqlConstants>.Current.AscendingOrder)
                       : string.Format("{0} {1}", property.BuildExpression(adapter, propertyMapping),
                                       Config<SqlConstants>.Current.DescendingOrder);
        }
        #endregion

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            Order another = obj as Order;
            // Equality is by property and direction, matching GetHashCode.
            if (another == null) return false;

            if (Property != null)
            {
                if (!Property.Equals(another.Property))
                    return false;
            } else if (another.Property != null)
                return false;
            return IsAscending.Equals(another.IsAscending);
        }

        public override int GetHashCode()
        {
            // Both fields are used so that equal orders always hash alike.
            int hash = 37 * IsAscending.GetHashCode();

            if (Property != null)
                hash += 37 * Property.GetHashCode();
            return hash;
        }

        #endregion
    }
}
