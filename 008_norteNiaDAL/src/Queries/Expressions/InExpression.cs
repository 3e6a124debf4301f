using System;
using System.Collections.Generic;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.MetaData;
using Wintellect.PowerCollections;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// The IN operator is used in combination with a subquery and is used to
    /// determine whether a value is within the result of the subquery.
    /// </summary>
    public class InExpression : Expression, ICriterion
    {
        private readonly IValueableExpression expression;
        private readonly SelectQuery subQuery;

        /// <summary>
        /// Gets the expression.
        /// </summary>
        /// <value>The expression.</value>
        public IValueableExpression Expression
        {
            get { return expression; }
        }

        /// <summary>
        /// Gets the sub query.
        /// </summary>
        /// <value>The sub query.</value>
        public SelectQuery SubQuery
        {
            get { return subQuery; }
        }

        /// <summary>
        /// Gets the operator.
        /// </summary>
        /// <value>The operator.</value>
        public virtual string Operator
        {
            get { return Config<SqlConstants>.Current.InOperator; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InExpression"/> class.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="subQuery">The sub query.</param>
        public InExpression(IValueableExpression expression, SelectQuery subQuery)
        {
            this.expression = expression;
            this.subQuery = subQuery;
        }

        /// <summary>
        /// Builds the expression.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="mapping">The mapping.</param>
        /// <returns></returns>
        public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            // The subquery borrows the outer mapping only when it has none, and keeps it
            // afterwards.
            if (SubQuery.Mapping == null)
            {
                SubQuery.Mapping = mapping;
            }
            // Renders as "(expr IN (subquery))", with the left side built with the outer mapping
            // and the subquery with its own.
            return
                string.Format("({0} {1} ({2}))", Expression.BuildExpression(adapter, mapping), Operator,
                              SubQuery.GenrateSql(adapter, SubQuery.Mapping));
        }
        /// <summary>
        /// Gets the required columns.
        /// </summary>
        /// <returns></returns>
        public override Set<IColumn> GetRequiredColumns()
        {
            return Expression.GetRequiredColumns();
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
        /// Checks if item meet the criteria.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public virtual bool CheckItem(IBusinessObject item)
        {
            // The subquery must select exactly one column; zero columns passes this check but
            // fails at Columns[0].
            if (subQuery.Columns == null || subQuery.Columns.Count > 1)
            {
                throw new CustomException("Count of columns must be 1 for use subQuery in InExpressioin.");
            }

            // Runs the subquery against the database on every call, so checking many items repeats
            // the query each time.
            List<IBusinessObject> items = Database.Current.ExecuteList(subQuery, subQuery.Mapping);

            Set<int> ids = new Set<int>();

            foreach (IBusinessObject next in items)
            {
                try
                {
                    object value = SubQuery.Columns[0].GetValue(next);
                    if (value != null)
                    {
                        // Only boxed Int32 values pass the cast; long or string ids throw the
                        // error below, and null rows are skipped.
                        ids.Add((int)value);
                    }
                }
                catch(InvalidCastException)
                {
                    throw new CustomException("InExpression can check only integer values.");
                }
            }

            object val = Expression.GetValue(item);
            if (val != null)
            {
                string stringVal = val.ToString();
                if (!string.IsNullOrEmpty(stringVal))
                {
                    int compareValue;
                    // The item value is matched through its text, so "42" and 42 both find id 42.
                    if (Int32.TryParse(stringVal, out compareValue))
                    {
                        return ids.Contains(compareValue);
                    }
                }

                // A non-null value that is empty or does not parse as an integer is an error, not
                // a non-match.
                throw new CustomException("InExpression can check only integer values.");
            }

            // A null value never matches.
            return false;
        }
    }
}
