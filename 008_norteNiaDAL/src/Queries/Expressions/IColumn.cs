/*
 * A query column turns itself into SQL for an adapter and mapping, and reads its value from an
 * object.
 */
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using Wintellect.PowerCollections;

namespace norteNia.DAL.Queries.Expressions
{
    public interface IColumn
    {
        string BuildSql(ISqlAdapter adapter, IPropertyMapping mapping);
        object GetValue(IBusinessObject item);
    }
}
