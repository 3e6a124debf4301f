/*
 * Indexes the metadata entries of a mapped type by name and can be enumerated over them. Entries
 * are built from reflected properties and tables, then stored under full names, together with
 * foreign keys and one primary key. Values are read and written through full property names.
 */
using System.Collections.Generic;
using System.Reflection;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData.DataBase;

namespace norteNia.DAL.MetaData
{
    public interface IMetaDataIndex : IEnumerable<IMetaInfo>
    {
        IMetaInfo CreateFieldInfo(PropertyInfo property, TableInfo table, bool parseChild);

        void AddField(string fullName, IMetaInfo data);

        void AddForeignKey(ForeignKeyInfo foreignKey);

        IMetaInfo this[string name] { get; }

        PrimaryKeyInfo PrimaryKey { get; set; }

        object GetPropertyValue(IBusinessObject item, string fullPropertyName);

        void SetPropertyValue(IBusinessObject item, string fullPropertyName, object value);

        bool IsEncrypted { get; }
    }
}
