/*
 * A query builds its SQL text from an ISqlAdapter and the entity's property mapping.
 */
#region using

using norteNia.DAL.Adapters;
using norteNia.DAL.MetaData;

#endregion

namespace norteNia.DAL.Queries
{
    public interface ISqlQuery
    {
        string GenrateSql(ISqlAdapter adapter, IPropertyMapping mapping);
    }
}
