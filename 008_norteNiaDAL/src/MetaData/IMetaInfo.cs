/*
 * Describes one mapped property: its reflected PropertyInfo and type, the table and column it maps
 * to, and flags for database field, editability, search, nulls, primary key and encryption.
 * AddMetaInfo registers the entry in an index under a current prefix, and passes a set of types
 * and a stack of foreign keys along. SQL generation gets this property's part of the statement
 * from the entry: a select column, an insert column and value, or an update name/value pair.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData.DataBase;
using norteNia.DAL.Queries.Expressions;
using Wintellect.PowerCollections;

namespace norteNia.DAL.MetaData
{
    public interface IMetaInfo
    {
        bool IsDBField { get; }

        void AddMetaInfo(string currentPrefix, IMetaDataIndex metaDataIndex, Set<Type> types, Stack<ForeignKeyInfo> foreignKeys);

        bool IsEditable { get; }

        bool IsSearchField { get; }

        bool AllowNulls { get; }

        object GetValue(IBusinessObject item);

        void SetValue(IBusinessObject item, object value);

        string PropertyName { get; }

        PropertyInfo Property { get; }

        string DisplayName { get; }

        bool IsPrimaryKey { get; }

        bool IsEncrypted { get; set; }

        Type PropertyType { get; }

        Type InstantinateType { get; }

        TableInfo Table { get; }

        ColumnInfo Column { get; }

        IColumn GetSelectColumn();

        /// <summary>
        /// Columns and values are separate lists, so a column name and its value must be added at
        /// the same position in each.
        /// </summary>
        void AddInsertColumn(IPropertyMapping mapping, IBusinessObject item, List<string> columns, List<string> values);

        void AddUpdateColumn(IPropertyMapping mapping, IBusinessObject item, List<KeyValuePair<string, object>> values);
    }
}
