using System;

using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Constants;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// <code>-</code> expression.
    /// </summary>
    public class SubstractExpression : BinaryValueableExpression
    {
        /// <summary>
        /// Initializes new instance of <see cref="SubstractExpression"/>.
        /// </summary>
        /// <param name="leftExpression">Left expression.</param>
        /// <param name="rightExpression">Right expression.</param>
        public SubstractExpression(IValueableExpression leftExpression, IValueableExpression rightExpression)
            : base(leftExpression, rightExpression, Config<SqlConstants>.Current.SubstractOperator)
        {
        }

        /// <summary>
        /// Gets value using specified business object.
        /// </summary>
        /// <param name="item">Business objects to be used for value evaluation.</param>
        /// <returns>Item value.</returns>
        public override object GetValue(IBusinessObject item)
        {
            object leftValue = LeftExpression.GetValue(item);
            object rightValue = RightExpression.GetValue(item);
            
            // A null on either side gives null, much like SQL arithmetic with NULL.
            if (leftValue == null || rightValue == null)
            {
                return null;
            }

            string left = leftValue.ToString();
            string right = rightValue.ToString();

            // Values whose text is empty are treated the same way as null.
            if (String.IsNullOrEmpty(left) || String.IsNullOrEmpty(right))
            {
                return null;
            }

            int leftInt; int rightInt;
            // Tries the narrowest numeric type first, so "7" and "2" give the int 5, while "7.5"
            // and "2" fall through to decimal and give 5.5.
            // A result beyond the int range falls through to decimal.
            if (int.TryParse(left, out leftInt) && int.TryParse(right, out rightInt)
                && (long)leftInt - rightInt == leftInt - rightInt)
            {
                return leftInt - rightInt;
            }
            
            decimal leftDecimal; decimal rightDecimal;
            if (decimal.TryParse(left, out leftDecimal) && decimal.TryParse(right, out rightDecimal))
            {
                return leftDecimal - rightDecimal;
            }
            
            // Reached only when decimal parsing fails, for example exponent notation like "1e3" or
            // values beyond the decimal range.
            double leftDouble; double rightDouble;
            if (double.TryParse(left, out leftDouble) && double.TryParse(right, out rightDouble))
            {
                return leftDouble - rightDouble;
            }
            
            // Non-numeric operands give null instead of throwing.
            return null;
        }
    }
}
