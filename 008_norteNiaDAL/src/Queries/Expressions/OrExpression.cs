using System;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// The OR operator combine two Boolean expressions. For example, x OR y.
    /// </summary>
    public class OrExpression : BooleanExpression
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrExpression"/> class.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        public OrExpression(ICriterion left, ICriterion right)
            : base(left, right, Config<SqlConstants>.Current.OrOperator)
        {
        }

        /// <summary>
        /// Builds the expression.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="mapping">The mapping.</param>
        /// <returns></returns>
        public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            // If either side renders to nothing, the whole OR is dropped; keeping one side alone
            // would widen or narrow the result incorrectly.
            string rightString = Right.BuildExpression(adapter, mapping);
            string leftString = Left.BuildExpression(adapter, mapping);
            if (string.IsNullOrEmpty(rightString) || string.IsNullOrEmpty(leftString))
            {
                return null;
            }
            return base.BuildExpression(adapter, mapping);
        }

        /// <summary>
        /// Checks if item meet the criteria.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override bool CheckItem(IBusinessObject item)
        {
            // Short-circuits, so the right side is not evaluated when the left already matches.
            if (Left.CheckItem(item))
            {
                return true;
            }

            return Right.CheckItem(item);
        }
    }
}
