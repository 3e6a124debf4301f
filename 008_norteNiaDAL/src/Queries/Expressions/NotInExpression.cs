using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

namespace norteNia.DAL.Queries.Expressions
{
    public class NotInExpression : InExpression
    {
        public NotInExpression(IValueableExpression expression, SelectQuery subQuery)
            : base(expression, subQuery)
        { }

        /// <summary>
        /// Only the operator keyword differs from the base IN expression; it is read from
        /// configuration on every access.
        /// </summary>
        public override string Operator
        {
            get
            {
                return Config<SqlConstants>.Current.NotInOperator;
            }
        }

        /// <summary>
        /// Checks in memory that the value is not among the subquery's; as in SQL, a null value
        /// matches neither IN nor NOT IN.
        /// </summary>
        public override bool CheckItem(IBusinessObject item)
        {
            return Expression.GetValue(item) != null && !base.CheckItem(item);
        }
    }
}
