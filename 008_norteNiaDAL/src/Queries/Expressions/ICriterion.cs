/*
 * A condition that tests an in-memory object and joins with another through And/Or into a
 * BooleanExpression.
 */
#region using

using norteNia.DAL.BusinessObjects;

#endregion

namespace norteNia.DAL.Queries.Expressions
{
    public interface ICriterion : IExpression
    {
        bool CheckItem(IBusinessObject item);
        BooleanExpression And(ICriterion criterion);
        BooleanExpression Or(ICriterion criterion);
    }
}
