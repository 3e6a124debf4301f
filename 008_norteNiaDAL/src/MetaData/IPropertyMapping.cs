/*
 * Describes how one business-object type maps to its table: IMetaInfo entries found by name, the
 * primary and foreign keys, a way to create an instance, and property values read or written by
 * name on a given object.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData.DataBase;

#endregion

namespace norteNia.DAL.MetaData
{
    public interface IPropertyMapping : IEnumerable<IMetaInfo>
    {
        IBusinessObject CreateInstance();
        bool ContainsProperty(string propertyName);
        bool IsPropertyEncrypted(string propertyName);

        IMetaInfo this[string name] { get; }
        Type EntityType { get; }
        string EntityTitle { get; }
        TableInfo Table { get; }
        /// <summary>
        /// PrimaryKey is the only member here with a setter, so implementations must allow the key
        /// description to be replaced.
        /// </summary>
        PrimaryKeyInfo PrimaryKey { get; set; }
        bool IsDebugable { get; }

        ICollection<ForeignKeyInfo> ForeignKeys { get; }
        object GetPropertyValue(IBusinessObject item, string fullPropertyName);
        void SetPropertyValue(IBusinessObject item, string fullPropertyName, object value);
    }
}
