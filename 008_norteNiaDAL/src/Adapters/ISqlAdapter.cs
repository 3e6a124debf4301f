/*
 * Turns query objects and mapping metadata into SQL text, and builds business objects from data
 * reader rows. Query classes call back into it: a query's GenrateSql passes itself and the
 * property mapping to the matching Generate method. FormatProvider can be set, so the formatting
 * of values can be replaced.
 */
using System.Data;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.MetaData;
using norteNia.DAL.MetaData.DataBase;
using norteNia.DAL.Queries;

namespace norteNia.DAL.Adapters
{
    public interface ISqlAdapter
    {
        IDbFormatProvider FormatProvider { get; set; }

        /// <summary>
        /// The generic overload needs T to be a business object class with a parameterless
        /// constructor. The other overload returns the untyped interface.
        /// </summary>
        T Fill<T>(IDataReader reader, IPropertyMapping mapping) where T : class, IBusinessObject, new();

        IBusinessObject Fill(IDataReader reader, IPropertyMapping mapping);

        string GenerateColumnName(TableInfo table, ColumnInfo column);

        string GenerateValue(object value, System.Type valueType, string propertyName, IPropertyMapping mapping);

        string GenerateSelectQuery(SelectQuery query, IPropertyMapping mapping);

        string GenerateStoredProcedureCall(StoredProcedureQuery query, IPropertyMapping mapping);

        string GenerateInsertQuery(InsertQuery query, IPropertyMapping mapping);

        string GenerateUpdateQuery(UpdateQuery query, IPropertyMapping mapping);

        string GenerateDeleteQuery(DeleteQuery query, IPropertyMapping mapping);

        string GenerateGetLastIDScript(string tableName);
    }
}
