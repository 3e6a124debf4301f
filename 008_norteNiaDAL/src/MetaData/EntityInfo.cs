/*
 * Base of per-entity metadata. It is the index that field infos register into while the entity's
 * properties are walked, and the property mapping that reads and writes values by dotted path.
 * Fields are kept by full path, such as "Customer.Address.City", and every lookup uses that exact
 * key. CreateFieldInfo picks the kind of field info for each property, GetPropertyOwner walks a
 * dotted path to the object owning the last segment, and the get and set methods apply the last
 * field's accessor to that owner. IntializeEntityInfo reads the table and encryption attributes of
 * EntityType, which subclasses provide.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using norteNia.Core.Logging;
using norteNia.Core.Utilities;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData.DataBase;
using norteNia.DAL.Queries.Expressions;

namespace norteNia.DAL.MetaData
{
    public abstract class EntityInfo : IMetaDataIndex, IPropertyMapping, IEnumerable<IMetaInfo>, IEnumerable
    {
        private string entityTitle;
        private TableInfo table;
        private PrimaryKeyInfo primaryKey;
        private bool isDebugable;
        private bool isEncrypted;
        /// <summary>
        /// Static and shared by every EntityInfo subclass, keyed by entity type; GetByType only
        /// reads it.
        /// </summary>
        protected static readonly Dictionary<Type, IPropertyMapping> cache = new Dictionary<Type, IPropertyMapping>();
        /// <summary>
        /// Keyed by full dotted property path, with one entry per registered field at any depth of
        /// relations.
        /// </summary>
        private readonly Dictionary<string, IMetaInfo> fields = new Dictionary<string, IMetaInfo>();
        public Dictionary<string, IMetaInfo> Fields { get { return fields; } }
        private readonly List<ForeignKeyInfo> foreignKeys = new List<ForeignKeyInfo>();

        protected EntityInfo() { }

        #region IPropertyMapping members

        /// <summary>
        /// Checks run in a fixed order and the first match wins. With parseChild false, a
        /// ManyToOneRelation property is not expanded: if it also has ColumnAttribute it becomes a
        /// SimpleDBFieldInfo, and otherwise the later checks apply. A property with no recognised
        /// attribute becomes a plain FieldInfo, which is not a database field.
        /// </summary>
        public IMetaInfo CreateFieldInfo(PropertyInfo property, TableInfo table, bool parseChild)
        {
            if (parseChild && AttributeUtility<ManyToOneRelation>.HasAttribute(property))
            {
                return new ComplexDBFieldInfo(property, table);
            }
            if (AttributeUtility<ColumnAttribute>.HasAttribute(property))
            {
                return new SimpleDBFieldInfo(property, table);
            }
            if (AttributeUtility<CompositePropertyAttribute>.HasAttribute(property))
            {
                return new CompositeFieldInfo(property);
            }
            if (parseChild && AttributeUtility<SqlExpressionAttribute>.HasAttribute(property))
            {
                var attr = AttributeUtility<SqlExpressionAttribute>.GetAttribute(property);
                var info = new SqlExpressionFieldInfo(property, attr.Expression, table);
                // Dependency names are stored as given, as PropertyColumn paths without any
                // prefix.
                if(attr.Dependencies != null)
                {
                    foreach(string dependency in attr.Dependencies)
                    {
                        info.Dependecies.Add(new PropertyColumn(dependency));
                    }
                }
                return info;
            }
            return new FieldInfo(property);
        }

        public void AddField(string fullName, IMetaInfo data)
        {
            // Overwrites any entry already stored under the same path, so the last registration
            // wins.
            fields[fullName] = data;
        }
        public void AddForeignKey(ForeignKeyInfo foreignKey)
        {
            foreignKeys.Add(foreignKey);
        }
        #endregion

        public bool IsEncrypted
        {
            get { return isEncrypted; }
        }

        /// <summary>
        /// Unknown names throw CustomException; call ContainsProperty first when a miss is
        /// expected.
        /// </summary>
        public IMetaInfo this[string name]
        {
            get
            {
                if (fields.ContainsKey(name))
                {
                    return fields[name];
                }
                else
                {
                    throw new CustomException(string.Format("Class {0} does not contain property {1}", EntityType.FullName, name));
                }
            }
        }

        public bool ContainsProperty(string propertyName)
        {
            return fields.ContainsKey(propertyName);
        }

        /// <summary>
        /// Returns false for a null, empty or unregistered name instead of throwing as the indexer
        /// does.
        /// </summary>
        public bool IsPropertyEncrypted(string propertyName)
        {
            if(string.IsNullOrEmpty(propertyName) || !ContainsProperty(propertyName))
            {
                return false;
            }
            return this[propertyName].IsEncrypted;
        }

        /// <summary>
        /// Falls back to the entity type's simple name when TableAttribute gave no title.
        /// </summary>
        public string EntityTitle
        {
            get
            {
                if (!string.IsNullOrEmpty(entityTitle))
                {
                    return entityTitle;
                }
                return EntityType.Name;
            }
        }

        public TableInfo Table { get { return table; } }

        public PrimaryKeyInfo PrimaryKey
        {
            get
            {
                return primaryKey;
            }
            set
            {
                primaryKey = value;
            }
        }

        public ICollection<ForeignKeyInfo> ForeignKeys
        {
            get
            {
                return foreignKeys;
            }
        }

        public bool IsDebugable
        {
            get
            {
                return isDebugable;
            }
        }
        #region IPropertyMapping memebrs
        /// <summary>
        /// Returns null when an intermediate object on the path is null, because the owner lookup
        /// does not create objects here. An unregistered path segment still throws.
        /// </summary>
        public object GetPropertyValue(IBusinessObject item, string fullPropertyName)
        {
            IBusinessObject propertyOwner = GetPropertyOwner(fullPropertyName, item, false);
            if (propertyOwner != null)
            {
                return AtomarGetValue(propertyOwner, fullPropertyName);
            }
            return null;
        }

        public void SetPropertyValue(IBusinessObject item, string fullPropertyName, object value)
        {
            // Missing intermediate objects are created and attached, so the value gets an owner to
            // land on.
            IBusinessObject propertyOwner = GetPropertyOwner(fullPropertyName, item, true);
            if (propertyOwner != null)
            {
                AtomarSetValue(propertyOwner, fullPropertyName, value);
                // Setting a non-null value into a primary key field marks its owner as not new.
                if (this[fullPropertyName].IsPrimaryKey && value != null)
                {
                    propertyOwner.IsNew = false;
                }
            }
            else
            {
                throw new CustomException(string.Format("Type {0} not contain property called {1}.", item.GetType().Name, fullPropertyName));
            }
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one, which walks fields.Values.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return (this as IEnumerable<IMetaInfo>).GetEnumerator();
        }

        IEnumerator<IMetaInfo> IEnumerable<IMetaInfo>.GetEnumerator()
        {
            return fields.Values.GetEnumerator();
        }
        #endregion
        #region utility methods
        /// <summary>
        /// Walks every segment except the last, growing the key one segment at a time. For
        /// "Customer.Address.City", "Customer" is read from item, then "Customer.Address" from that
        /// customer, and the address is returned as the owner of City. Each prefix must be
        /// registered or CustomException is thrown, and a name without a dot returns item itself.
        /// </summary>
        protected IBusinessObject GetPropertyOwner(string fullPropertyName, IBusinessObject item, bool initializeObjects)
        {
            if (fullPropertyName.IndexOf(".") == -1)
            {
                return item;
            }
            IBusinessObject currentObject = item;
            string[] names = fullPropertyName.Split('.');
            string currentPropertyName = string.Empty;
            for (int i = 0; i < names.Length - 1; i++)
            {
                if (!currentPropertyName.Equals(string.Empty))
                {
                    currentPropertyName += ".";
                }
                currentPropertyName += names[i];
                if (ContainsProperty(currentPropertyName))
                {
                    IBusinessObject lastObject = currentObject;
                    // The field for the growing path is bound to one property, and its accessor is
                    // applied to the object reached so far, not to the root item.
                    currentObject = AtomarGetValue(currentObject, currentPropertyName) as IBusinessObject;
                    if (currentObject == null)
                    {
                        // In set mode a null intermediate is replaced by a new instance of the
                        // field's InstantinateType and stored on its parent; in get mode the walk
                        // stops with null.
                        if (initializeObjects)
                        {
                            currentObject = Activator.CreateInstance(this[currentPropertyName].InstantinateType) as IBusinessObject;
                            AtomarSetValue(lastObject, currentPropertyName, currentObject);
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                else
                {
                    throw new CustomException(string.Format("Type \"{0}\" does not contain property with name \"{1}\".", item.GetType().Name, currentPropertyName));
                }
            }
            return currentObject;
        }

        protected object AtomarGetValue(IBusinessObject propertyOwner, string propertyName)
        {
            return this[propertyName].GetValue(propertyOwner);
        }
        protected void AtomarSetValue(IBusinessObject propertyOwner, string propertyName, object value)
        {
            this[propertyName].SetValue(propertyOwner, value);
        }

        /// <summary>
        /// Has to run before field infos are built, because SimpleDBFieldInfo.AddMetaInfo copies
        /// IsEncrypted from the index as each field's default. It throws when EntityType has no
        /// TableAttribute, and without EncryptionAttribute the entity stays unencrypted.
        /// </summary>
        protected void IntializeEntityInfo()
        {
            var tableAttribute = AttributeUtility<TableAttribute>.GetAttribute(EntityType);
            if (tableAttribute == null)
            {
                throw new CustomException(string.Format("Type {0} must have TableAttribute.", EntityType.FullName));
            }
            this.table = new TableInfo(tableAttribute.TableName, tableAttribute.Alias);
            this.entityTitle = tableAttribute.EntityTitle;
            this.isDebugable = tableAttribute.IsDebugable;
            var encryptionAttribute = AttributeUtility<EncryptionAttribute>.GetAttribute(EntityType);
            if(encryptionAttribute != null)
            {
                isEncrypted = encryptionAttribute.Encrypt;
            }
        }

        #endregion

        #region IPropertyMapping Members

        public abstract IBusinessObject CreateInstance();

        public abstract Type EntityType { get; }
        #endregion

        /// <summary>
        /// Returns null rather than throwing for a type that is not in the cache.
        /// </summary>
        public static IPropertyMapping GetByType(Type type)
        {
            if (cache.ContainsKey(type))
            {
                return cache[type];
            }
            return null;
        }
    }
}
