using System;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using Wintellect.PowerCollections;
using norteNia.DAL.Constants;

using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// Use the NativeSqlExpression when you want to specify a criterion using raw
    /// database-native SQL. 
    /// NOTE: This should be reserved for cases where it is truly necessary. Using ObdaTix
    /// to write your SQL should be your preference.
    /// </summary>
    public class NativeSqlExpression : ValueableExpression, ICriterion
    {
        private readonly string sql;
        /// <summary>
        /// Empty by default, so plain raw SQL declares no columns the query must select.
        /// </summary>
        private readonly Set<IColumn> requiredColumns = new Set<IColumn>();

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeSqlExpression"/> class.
        /// </summary>
        /// <param name="sql">The SQL.</param>
        public NativeSqlExpression(string sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeSqlExpression"/> class.
        /// </summary>
        /// <param name="sql">The SQL.</param>
        /// <param name="requiredColumns">The required columns.</param>
        public NativeSqlExpression(string sql, Set<IColumn> requiredColumns)
        {
            this.sql = sql;
            // A null argument makes GetRequiredColumns return null.
            this.requiredColumns = requiredColumns;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is null.
        /// </summary>
        /// <value><c>true</c> if this instance is null; otherwise, <c>false</c>.</value>
        public override bool IsNull
        {
            get
            {
                // An empty string counts as null so callers can skip an empty fragment.
                return string.IsNullOrEmpty(sql);
            }
        }

        /// <summary>
        /// Builds the expression.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="mapping">The mapping.</param>
        /// <returns></returns>
        public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            // Inserted verbatim; the adapter and mapping are ignored, so the text must already
            // match the target database.
            return sql;
        }

        /// <summary>
        /// Gets the required columns.
        /// </summary>
        /// <returns></returns>
        public override Set<IColumn> GetRequiredColumns()
        {
            return requiredColumns;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return sql;
        }

        /// <summary>
        /// And the specified expression.
        /// </summary>
        /// <param name="criterion">The expression.</param>
        /// <returns>The result expression.</returns>
        public BooleanExpression And(ICriterion criterion)
        {
            return new AndExpression(this, criterion);
        }

        /// <summary>
        /// Or the specified expression.
        /// </summary>
        /// <param name="criterion">The expression.</param>
        /// <returns>The result expression.</returns>
        public BooleanExpression Or(ICriterion criterion)
        {
            return new OrExpression(this, criterion);
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override object GetValue(IBusinessObject item)
        {
            // Raw SQL has no in-memory value, so this always throws.
            throw new CustomException("NativeSqlExpression can not evaluate its value and can not be used if used database encryption.  If you need to use it, please create inheritor that will represent concrete sql expression and override this logic.");
        }

        /// <summary>
        /// Checks if item meet the criteria.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public virtual bool CheckItem(IBusinessObject item)
        {
            // Virtual so a subclass for a specific expression can supply an in-memory check.
            throw new CustomException("NativeSqlExpression can not evaluate its value and can not be used if used database encryption.  If you need to use it, please create inheritor that will represent concrete sql expression and override this logic.");
        }
    }
}
