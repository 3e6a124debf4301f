using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// Class repsesnts "Greater then" expression, f.e. x > y.
    /// </summary>
    public class GtExpression : CompareExpression
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GtExpression"/> class.
        /// </summary>
        /// <param name="leftExpression">The left expression.</param>
        /// <param name="rightExpression">The right expression.</param>
        public GtExpression(IValueableExpression leftExpression, IValueableExpression rightExpression)
            : base(leftExpression, rightExpression, Config<SqlConstants>.Current.GreatThenOperator)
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
                throw new CustomException("Parts of GtExpression can not be null.");
            }

            // Unlike the other comparisons, a missing or non-comparable operand counts as no
            // match.
            return (x != null && y != null) && x.CompareTo(y) > 0;
        }
    }
}
