using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// Function expression for SUM database function.
    /// </summary>
    public class SumFunction : Function
    {
        /// <summary>
        /// Initializes new instance of <see cref="SumFunction"/>.
        /// </summary>
        /// <param name="argument">Argument for SUM function, field or sub query.</param>
        public SumFunction(IValueableExpression argument)
            : base(Config<SqlConstants>.Current.Sum, new IValueableExpression[] {argument})
        {
        }
    }
}
