/*
 * An expression turns into SQL for an adapter and mapping, and reports the set of columns it
 * needs.
 */
using norteNia.DAL.Adapters;
using norteNia.DAL.MetaData;
using Wintellect.PowerCollections;

namespace norteNia.DAL.Queries.Expressions
{
    public interface IExpression
    {
        string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping);
        Set<IColumn> GetRequiredColumns();
    }
}
