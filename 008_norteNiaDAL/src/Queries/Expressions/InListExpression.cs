using System;
using System.Collections.Generic;
using System.Text;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using Wintellect.PowerCollections;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// The IN operator determines whether a specified value matches any value in a list.
    /// </summary>
    public class InListExpression<T> : Expression, ICriterion
    {
        private readonly IValueableExpression expression;
        private readonly IEnumerable<T> list;
        private readonly Set<T> elementsSet;

        /// <summary>
        /// Gets the expression.
        /// </summary>
        /// <value>The expression.</value>
        public IValueableExpression Expression
        {
            get
            {
                return expression;
            }
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <value>The list.</value>
        public IEnumerable<T> List
        {
            get
            {
                return list;
            }
        }

        /// <summary>
        /// Gets the operator.
        /// </summary>
        /// <value>The operator.</value>
        public virtual string Operator
        {
            get 
            {
                return Config<SqlConstants>.Current.InOperator;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InListExpression&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="list">The list.</param>
        public InListExpression(IValueableExpression expression, IEnumerable<T> list)
        {
            this.expression = expression;
            this.list = list;
            // The list is enumerated twice, here and again in every BuildExpression, so a one-shot
            // sequence renders empty SQL.
            elementsSet = new Set<T>(list);
        }

        /// <summary>
        /// Builds the expression.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="mapping">The mapping.</param>
        /// <returns></returns>
        public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            StringBuilder result = new StringBuilder(expression.BuildExpression(adapter, mapping));
            result.AppendFormat(" {0} (", Operator);
            
            bool first = true;
            foreach(T element in list)
            {
                if(!first)
                {
                    result.Append(", ");
                }
                // Every element is quoted as a string literal with embedded quotes doubled, for
                // example O'Brien becomes 'O''Brien'.
                result.AppendFormat("'{0}'", Convert.ToString(element).Replace("'", "''"));
                first = false;
            }

            // An empty list renders IN ('') so the SQL stays valid instead of producing "IN ()".
            if(first)
            {
                result.Append("''");
            }

            result.Append(")");

            return result.ToString();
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
            object value = Expression.GetValue(item);

            // A value of another type, even one that would compare equal, never matches; a null
            // value is never T and also returns false.
            if (value is T)
            {
                T valueT = (T)value;
                if (valueT != null)
                {
                    // Uses the set built at construction, so later changes to the source list do
                    // not affect in-memory checks.
                    return elementsSet.Contains(valueT);
                }
                throw new CustomException(string.Format("Value of type \"{0}\" can not be compared with type \"{1}\".", value.GetType(), typeof(T)));
            }

            return false;
        }
    }
}
