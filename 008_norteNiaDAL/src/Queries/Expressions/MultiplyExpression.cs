using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// Expression that represents multiply operator ( * ), for example: x * y
    /// </summary>
    public class MultiplyExpression : BinaryValueableExpression
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiplyExpression"/> class.
        /// </summary>
        /// <param name="leftExpression">The left expression.</param>
        /// <param name="rightExpression">The right expression.</param>
        public MultiplyExpression(
            IValueableExpression leftExpression, IValueableExpression rightExpression)
            : base(leftExpression, rightExpression, Config<SqlConstants>.Current.MultiplyOperator) { }

        /// <summary>
        /// Get value of expression for specific item.
        /// </summary> 
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override object GetValue(IBusinessObject item)
        {
            object leftValue = LeftExpression.GetValue(item);
            object rightValue = RightExpression.GetValue(item);
            
            // Null on either side yields null, as SQL arithmetic does.
            if (leftValue == null || rightValue == null)
            {
                return null;
            }

            string leftValueString = leftValue.ToString();
            string rightValueString = rightValue.ToString();
            
            if (string.IsNullOrEmpty(leftValueString) || string.IsNullOrEmpty(rightValueString))
            {
                return null;
            }

            int leftInt;
            int rightInt;
            // Tried from narrowest to widest type; an int product outside the int range
            // falls through to the decimal product.
            if (Int32.TryParse(leftValueString, out leftInt)
                && Int32.TryParse(rightValueString, out rightInt))
            {
                long product = (long)leftInt * rightInt;
                if (product >= Int32.MinValue && product <= Int32.MaxValue)
                {
                    return (int)product;
                }
            }

            decimal leftDecimal;
            decimal rightDecimal;
            // Parsing uses the current culture, so decimal separators depend on the thread
            // settings.
            if (Decimal.TryParse(leftValueString, out leftDecimal)
                && Decimal.TryParse(rightValueString, out rightDecimal))
            {
                return leftDecimal * rightDecimal;
            }

            double leftDouble;
            double rightDouble;
            if (Double.TryParse(leftValueString, out leftDouble)
                && Double.TryParse(rightValueString, out rightDouble))
            {
                return leftDouble * rightDouble;
            }

            // Non-numeric operands give null rather than an error.
            return null;
        }
    }
}
