using System;

using norteNia.Core.Config.Constants;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Constants;
using norteNia.DAL.MetaData;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// A sql expression corresponds to &lt;&gt; comparison operator,
    /// such as p.Id &lt;&gt; p.Name.
    /// </summary>
    public class NotEqExpression : CompareExpression
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="leftExpression">Left expression.</param>
        /// <param name="rightExpression">Right expression.</param>
        public NotEqExpression(IValueableExpression leftExpression, IValueableExpression rightExpression) :
            base(leftExpression, rightExpression, Config<SqlConstants>.Current.NonEualityOperator)
        {
        }

        /// <summary>
        /// Gets string which corresponds sql expression related to <code>adapter</code> and <code>mapping</code>.
        /// </summary>
        /// <param name="adapter">Some sql adapter specific to business object persistence storage.</param>
        /// <param name="mapping">Business objects to relational mapping object.</param>
        /// <returns>String which corresponds sql expression.</returns>
        public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            // With no right side, or a Value holding null, the result is "IS NOT NULL", because
            // "<> NULL" never matches in SQL.
            if (RightExpression == null)
            {
                return String.Format("({0} {1} {2} {3})",
                    LeftExpression.BuildExpression(adapter, mapping),
                    Config<SqlConstants>.Current.IsOperator,
                    Config<SqlConstants>.Current.NotOperator,
                    Config<SqlConstants>.Current.NullValue);
            }
            // Only a literal Value is checked for null; any other right expression goes through
            // the ordinary comparison even if it evaluates to null.
            var value = RightExpression as Value;
            if (value != null && value.InnerValue == null)
            {
                return String.Format("({0} {1} {2} {3})",
                    LeftExpression.BuildExpression(adapter, mapping),
                    Config<SqlConstants>.Current.IsOperator,
                    Config<SqlConstants>.Current.NotOperator,
                    Config<SqlConstants>.Current.NullValue);
            }

            return base.BuildExpression(adapter, mapping);
        }

        /// <summary>
        /// Checks in memory using object.Equals, so boxed values of different types, such as int 5
        /// and long 5, count as not equal.
        /// </summary>
        public override bool CheckItem(IBusinessObject item)
        {
            object leftValue = LeftExpression.GetValue(item);
            object rightValue = null;
            if (RightExpression != null)
            {
                rightValue = RightExpression.GetValue(item);
            }
            if (leftValue != null)
            {
                return !leftValue.Equals(rightValue);
            }

            // Here leftValue is null, so the result is true exactly when rightValue is not null.
            if (rightValue != null && !rightValue.Equals(leftValue))
            {
                return true;
            }
            return false;
        }
    }
}
