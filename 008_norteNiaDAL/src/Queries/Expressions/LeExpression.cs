using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// Class repsesnts "Lower then or equals" expression, f.e. x <= y.
    /// </summary>
    public class LeExpression : CompareExpression 
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LeExpression"/> class.
        /// </summary>
        /// <param name="leftExpression">The left expression.</param>
        /// <param name="rightExpression">The right expression.</param>
        public LeExpression(IValueableExpression leftExpression, IValueableExpression rightExpression)
            : base(leftExpression, rightExpression, Config<SqlConstants>.Current.LessThenOrEqualsOperator)
        {
        }

        /// <summary>
        /// Checks if item meet the criteria.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override bool CheckItem(IBusinessObject item)
        {
            IComparable x;
            IComparable y;
            if (RightExpression != null && LeftExpression != null)
            {
                x = LeftExpression.GetValue(item) as IComparable;
                y = RightExpression.GetValue(item) as IComparable;
            }
            else
            {
                throw new CustomException("Parts of LeExpression can not be null.");
            }

            // A missing or non-comparable operand does not count as a match.
            return x != null && y != null && !(x.CompareTo(y) > 0);
        }
    }
}
