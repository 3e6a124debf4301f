using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;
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
                return Config<SqlConstants>.Current.NotInOperator;
            }
        }

        /// <summary>
        /// Checks in memory that the value is not in the list; as in SQL, a null value matches
        /// neither IN nor NOT IN.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override bool CheckItem(IBusinessObject item)
        {
            return Expression.GetValue(item) != null && !base.CheckItem(item);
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
