using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// Class repsesnts "Greater then or equals" expression, f.e. x >= y.
    /// </summary>
    public class GeExpression : CompareExpression
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeExpression"/> class.
        /// </summary>
        /// <param name="leftExpression">The left expression.</param>
        /// <param name="rightExpression">The right expression.</param>
        public GeExpression(IValueableExpression leftExpression, IValueableExpression rightExpression)
            : base(leftExpression, rightExpression, Config<SqlConstants>.Current.GreatThenOrEqualsOperator)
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
                throw new CustomException("Parts of GeExpression can not be null.");
            }

            // A missing or non-comparable operand is not a match, the same as a SQL comparison
            // with NULL, so nulls filter an item out here.
            return x != null && y != null && !(x.CompareTo(y) < 0);
        }
    }
}
