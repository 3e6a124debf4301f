/*
 * Holds a stored procedure name and its argument list. As an ISqlQuery it hands SQL generation to
 * the adapter's GenerateStoredProcedureCall.
 */
using System.Collections.Generic;
using norteNia.DAL.Adapters;
using norteNia.DAL.MetaData;

namespace norteNia.DAL.Queries
{
    public class StoredProcedureQuery : ISqlQuery
    {
        public string StoredProcedureName { get; set; }

        public List<object> Arguments { get; set; }

        /// <summary>
        /// Stores the caller's list itself, so later changes to that list show up in the query.
        /// </summary>
        public StoredProcedureQuery(string storedProcedureName, List<object> arguments)
        {
            StoredProcedureName = storedProcedureName;
            Arguments = arguments;
        }

        /// <summary>
        /// Copies the params array into a new list, so a call with only a name gives an empty
        /// argument list.
        /// </summary>
        public StoredProcedureQuery(string storedProcedureName, params object[] arguments)
        {
            StoredProcedureName = storedProcedureName;
            Arguments = new List<object>(arguments);
        }

        #region ISqlQuery Members

        public string GenrateSql(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            return adapter.GenerateStoredProcedureCall(this, mapping);
        }

        #endregion
    }
}
