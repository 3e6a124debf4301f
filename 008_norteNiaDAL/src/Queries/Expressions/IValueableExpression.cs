/*
 * An expression that also gives a value from a business object and has an IsNull flag.
 */
#region using

using norteNia.DAL.BusinessObjects;

#endregion

namespace norteNia.DAL.Queries.Expressions
{
    public interface IValueableExpression : IExpression
    {
        bool IsNull { get; }
        object GetValue(IBusinessObject item);
    }
}
