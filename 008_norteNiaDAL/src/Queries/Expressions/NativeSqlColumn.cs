using System;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;

using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// Use the NativeSqlColumn when you want to specify that a column should be included
    /// in a query. This should generally be reserved for queries that use functions.
    /// NOTE: The column will be rendered just as it is, so it should be a fully formed
    /// SQL expression.
    /// </summary>
    public class NativeSqlColumn : IColumn, IEquatable<NativeSqlColumn>
    {
        /// <summary>
        /// Mutable through SqlExpression, so changing it after the column is placed in a hashed set
        /// breaks lookup there.
        /// </summary>
        private string sqlExpression;

        /// <summary>
        /// Gets or sets the SQL expression.
        /// </summary>
        /// <value>The SQL expression.</value>
        public virtual string SqlExpression
        {
            get { return sqlExpression; }
            set { sqlExpression = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeSqlColumn"/> class.
        /// </summary>
        /// <param name="sqlExpression">The SQL expression.</param>
        public NativeSqlColumn(string sqlExpression)
        {
            this.sqlExpression = sqlExpression;
        }

        /// <summary>
        /// Builds the sql.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="mapping">The mapping.</param>
        /// <returns></returns>
        public string BuildSql(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            // The text goes into the query unchanged; the adapter and mapping are ignored.
            return SqlExpression;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public object GetValue(IBusinessObject item)
        {
            // Raw SQL cannot be evaluated in memory, so this always throws.
            throw new CustomException("FunctionExpression can not be used if database encryption used. If you need to use it, please create inheritor that will represent concrete sql function and override this logic.");
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="obj">An object to compare with this object.</param>
        public bool Equals(NativeSqlColumn obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Equality is by ordinal string comparison of the SQL text, so differences in spacing
            // or case give distinct columns.
            return Equals(obj.sqlExpression, sqlExpression);
        }

        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Exact type match, so subclasses never equal a plain NativeSqlColumn.
            if (obj.GetType() != typeof(NativeSqlColumn))
            {
                return false;
            }

            return Equals((NativeSqlColumn)obj);
        }

        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            return sqlExpression == null ? 0 : sqlExpression.GetHashCode();
        }
    }
}
