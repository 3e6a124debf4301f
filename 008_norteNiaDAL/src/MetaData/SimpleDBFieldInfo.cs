/*
 * Metadata for a property stored in a database column. The constructor reads the column, display
 * name, instantiation type, search flag and null flag from attributes. AddMetaInfo fixes the
 * field's dotted path, resolves its encryption flag, registers it in the index, records the
 * index's primary key and adds the path as a dependency of every enclosing relation. The insert
 * and update helpers add the property path for fields on the mapping's own table, skipping an
 * identity primary key. ComplexDBFieldInfo and PrimaryKeyInfo build on this class.
 */
using System.Collections.Generic;
using System.Reflection;
using norteNia.Core.IoC;
using norteNia.Core.Reflection;
using norteNia.Core.Utilities;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData.DataBase;
using norteNia.DAL.Queries.Expressions;
using Wintellect.PowerCollections;

namespace norteNia.DAL.MetaData
{
    public class SimpleDBFieldInfo : IMetaInfo
    {
        private PropertyInfo property;

        public PropertyInfo Property
        {
            get { return property; }
            set { property = value; }
        }
        private readonly IPropertyAccessor propertyAccessor;
        private TableInfo table;
        public TableInfo Table
        {
            get { return table; }
            set { table = value; }
        }

        private norteNia.DAL.MetaData.DataBase.ColumnInfo column;
        public norteNia.DAL.MetaData.DataBase.ColumnInfo Column
        {
            get { return column; }
            set { column = value; }
        }

        /// <summary>
        /// Selects by property path, not by column name; ComplexDBFieldInfo overrides this to
        /// return null.
        /// </summary>
        public virtual IColumn GetSelectColumn()
        {
            return new PropertyColumn(PropertyName);
        }

        /// <summary>
        /// Fields of other tables, such as inner fields of a relation placed on the related table,
        /// are skipped. An identity primary key is also left out: with key Id marked identity, Id
        /// adds nothing, while a non-identity Id is listed. Both lists receive the property path.
        /// </summary>
        public virtual void AddInsertColumn(IPropertyMapping mapping, IBusinessObject item, List<string> columns, List<string> values)
        {
            if (Table.TableName.Equals(mapping.Table.TableName))
            {
                if (!PropertyName.Equals(mapping.PrimaryKey.PropertyName) || !mapping.PrimaryKey.IsIdentity)
                {
                    columns.Add(PropertyName);
                    values.Add(PropertyName);
                }
            }
        }

        /// <summary>
        /// Follows the same table and identity-key rules as AddInsertColumn, but the entry carries
        /// the current value read through the mapping. That value is null when an intermediate
        /// object on the path is null.
        /// </summary>
        public virtual void AddUpdateColumn(IPropertyMapping mapping, IBusinessObject item, List<KeyValuePair<string, object>> values)
        {
            if (Table.TableName.Equals(mapping.Table.TableName))
            {
                if (!PropertyName.Equals(mapping.PrimaryKey.PropertyName) || !mapping.PrimaryKey.IsIdentity)
                {
                    values.Add(new KeyValuePair<string, object>(PropertyName, mapping.GetPropertyValue(item, PropertyName)));
                }
            }
        }

        private string prefix;
        private bool isPrimaryKey;
        private readonly string displayName;
        private readonly bool isSearchField;
        private readonly bool allowNulls;
        private bool isEncrypted;

        public string DisplayName
        {
            get { return displayName; }
        }

        public bool IsPrimaryKey
        {
            get { return isPrimaryKey; }
        }


        public bool AllowNulls
        {
            get { return allowNulls; }
        }

        public bool IsEncrypted
        {
            get { return isEncrypted; }
            set { isEncrypted = value; }
        }

        /// <summary>
        /// The accessor is resolved and bound before any attribute is read. Table is fixed here,
        /// and AddMetaInfo does not change it.
        /// </summary>
        public SimpleDBFieldInfo(PropertyInfo property, TableInfo table)
        {
            this.property = property;
            propertyAccessor = IoC.Resolve<IPropertyAccessor>();
            propertyAccessor.Property = property;
            this.table = table;
            var columnAttribute = AttributeUtility<ColumnAttribute>.GetAttribute(property);
            if (columnAttribute != null)
            {
                string columnName = columnAttribute.Column;
                // A ColumnAttribute without a name maps to a column named after the property; with
                // no ColumnAttribute at all, Column stays null.
                if (string.IsNullOrEmpty(columnName))
                {
                    columnName = property.Name;
                }
                Column = new ColumnInfo(columnName, columnAttribute.Alias);
            }
            var displayNameAttribute = AttributeUtility<DisplayNameAttribute>.GetAttribute(property);
            if(displayNameAttribute != null)
            {
                displayName = displayNameAttribute.Value;
            }
            var instantinateTypeAttribute = AttributeUtility<InstantinateTypeAttribute>.GetAttribute(property);
            if(instantinateTypeAttribute != null)
            {
                // Overrides the type returned by InstantinateType, which is the type
                // GetPropertyOwner creates and the type ComplexDBFieldInfo reads inner properties
                // from.
                instantinateType = instantinateTypeAttribute.Value;
            }
            // Both flags depend only on whether their attributes are present.
            isSearchField = AttributeUtility<SearchFieldAttribute>.HasAttribute(property);
            allowNulls = AttributeUtility<AllowNullsAttribute>.HasAttribute(property);
        }
        
        /// <summary>
        /// The prefix is unset until AddMetaInfo, so before registration the path is the bare name.
        /// Prefix "Order" with property Total gives "Order.Total".
        /// </summary>
        public virtual string PropertyName
        {
            get
            {
                string fullName;
                if (string.IsNullOrEmpty(prefix))
                {
                    fullName = Property.Name;
                }
                else
                {
                    fullName = prefix + "." + Property.Name;
                }
                return fullName;
            }
        }

        public System.Type PropertyType
        {
            get { return Property.PropertyType; }
        }

        private readonly System.Type instantinateType;

        public System.Type InstantinateType
        {
            get
            {
                if (instantinateType != null)
                {
                    return instantinateType;
                }
                else
                {
                    return PropertyType;
                }
            }
        }

        public bool IsDBField
        {
            get { return true; }
        }

        /// <summary>
        /// Encryption is resolved in order: the index's entity-level flag first, then the
        /// property's EncryptionAttribute, which can switch it either way.
        /// </summary>
        public virtual void AddMetaInfo(string currentPrefix, IMetaDataIndex metaDataIndex, Set<System.Type> types, Stack<ForeignKeyInfo> foreignKeys)
        {
            prefix = currentPrefix;
            isEncrypted = metaDataIndex.IsEncrypted;
            var encryptionAttribute = AttributeUtility<EncryptionAttribute>.GetAttribute(property);
            if (encryptionAttribute != null)
            {
                isEncrypted = encryptionAttribute.Encrypt;
            }
            // Registered only after the prefix is set, so the key matches PropertyName.
            metaDataIndex.AddField(PropertyName, this);
            if (AttributeUtility<PrimaryKeyAttribute>.HasAttribute(property))
            {
                isPrimaryKey = true;
                // Only the first primary key field registered sets the index's key; a later one
                // still marks itself as a key but leaves the index unchanged. The new
                // PrimaryKeyInfo never receives a prefix, so its PropertyName is the bare property
                // name used in the insert and update comparisons.
                if (metaDataIndex.PrimaryKey == null)
                {
                    metaDataIndex.PrimaryKey = new PrimaryKeyInfo(property, this.table);
                }
            }
            // Relation fields are excluded. Every other database field adds its path to each
            // enclosing relation, for example "Order.Customer.Name" to the key pushed by
            // Order.Customer.
            if (!(this is ComplexDBFieldInfo))
            {
                foreach (ForeignKeyInfo foreignKey in foreignKeys)
                {
                    foreignKey.Dependencies.Add(new PropertyColumn(PropertyName));
                }
            }
        }

        public bool IsEditable
        {
            get { return property.CanWrite; }
        }

        public bool IsSearchField
        {
            get { return isSearchField; }
        }

        public object GetValue(IBusinessObject item)
        {
            return propertyAccessor.Get(item);
        }

        public void SetValue(IBusinessObject item, object value)
        {
            propertyAccessor.Set(item, value);
        }
    }
}
