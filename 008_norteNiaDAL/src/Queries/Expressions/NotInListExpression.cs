using System.Collections.Generic;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// The NOT IN operator determines whether a specified value doesn't match any value in a list.
    /// </summary>
    public class NotInListExpression<T> : InListExpression<T>
    {
        /// <summary>
        /// Gets the operator.
        /// </summary>
        /// <value>The operator.</value>
        public override string Operator
        {
            get
            {
                // Only the SQL operator changes; CheckItem is inherited unchanged, so in-memory
                // checks still test membership rather than exclusion.
                return Config<SqlConstants>.Current.NotInOperator;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotInListExpression&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="list">The list.</param>
        public NotInListExpression(IValueableExpression expression, IEnumerable<T> list) :
            base(expression, list)
        {
        }
    }
}
