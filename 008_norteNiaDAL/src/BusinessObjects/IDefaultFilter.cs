/*
 * Supplies one criterion that implementers expose as their condition.
 */
using norteNia.DAL.Queries.Expressions;

namespace norteNia.DAL.BusinessObjects
{
    public interface IDefaultFilter
    {
        ICriterion Condition { get; }
    }
}
