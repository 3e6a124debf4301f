using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// The NOT EXISTS operator is used in combination with a subquery and is used to
    /// determine whether a subquery has no records.
    /// </summary>
    public class NotExistsExpression : ExistsExpression
    {
        /// <summary>
        /// Gets the op.
        /// </summary>
        /// <value>The op.</value>
        public override string Op
        {
            // Only the operator differs; the subquery handling and in-memory behaviour come from
            // ExistsExpression.
            get { return Config<SqlConstants>.Current.NotExists; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotExistsExpression"/> class.
        /// </summary>
        /// <param name="subQuery">The sub query.</param>
        public NotExistsExpression(SelectQuery subQuery) : base(subQuery)
        {
        }
    }
}
