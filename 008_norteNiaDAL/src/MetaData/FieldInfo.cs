/*
 * Metadata for a property that maps to no database column. It registers itself in a metadata index
 * under its dotted path and reads or writes the property through an accessor, but it adds nothing
 * to select, insert or update statements. Its flags are fixed: never a primary key, never
 * encrypted, always nullable and never a search field.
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
    public class FieldInfo : IMetaInfo
    {
        private string prefix;
        private PropertyInfo property;
        private readonly string displayName;
        private ColumnInfo column;
        private TableInfo table;

        /// <summary>
        /// Resolved from the IoC container in the constructor and bound to this property; GetValue
        /// and SetValue both go through it.
        /// </summary>
        private readonly IPropertyAccessor propertyAccessor;

        public FieldInfo(PropertyInfo property)
        {
            this.property = property;
            propertyAccessor = IoC.Resolve<IPropertyAccessor>();
            propertyAccessor.Property = property;
            // DisplayName stays null without DisplayNameAttribute.
            var displayNameAttribute = AttributeUtility<DisplayNameAttribute>.GetAttribute(property);
            if (displayNameAttribute != null)
            {
                displayName = displayNameAttribute.Value;
            }
        }

        public virtual bool IsDBField
        {
            get { return false; }
        }

        /// <summary>
        /// Only records the prefix and registers the field. Unlike SimpleDBFieldInfo, it adds no
        /// dependency to the foreign keys on the stack and ignores the type set.
        /// </summary>
        public virtual void AddMetaInfo(string currentPrefix, IMetaDataIndex metaDataIndex, Set<System.Type> types, Stack<ForeignKeyInfo> foreignKeys)
        {
            prefix = currentPrefix;
            metaDataIndex.AddField(PropertyName, this);
        }

        public bool IsEditable
        {
            get { return property.CanWrite; }
        }

        public bool IsSearchField
        {
            get { return false; }
        }

        public bool AllowNulls
        {
            get { return true; }
        }

        public object GetValue(IBusinessObject item)
        {
            return propertyAccessor.Get(item);
        }

        public void SetValue(IBusinessObject item, object value)
        {
            propertyAccessor.Set(item, value);
        }

        /// <summary>
        /// The prefix is null until AddMetaInfo runs, so before that this is the bare property
        /// name. Prefix "Order.Customer" with property Note gives "Order.Customer.Note".
        /// </summary>
        public string PropertyName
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
                    fullName = string.Format("{0}.{1}", prefix, Property.Name);
                }
                return fullName;
            }
        }

        public PropertyInfo Property
        {
            get { return property; }
            set { property = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public bool IsPrimaryKey
        {
            get { return false; }
        }

        public bool IsEncrypted
        {
            get { return false; }
            // The setter discards the value, so the encryption flag that ComplexDBFieldInfo copies
            // onto inner fields has no effect here.
            set{}
        }

        public System.Type PropertyType
        {
            get { return Property.PropertyType; }
        }

        public System.Type InstantinateType
        {
            // Always the declared type; GetPropertyOwner instantiates this type when it must
            // create a missing intermediate object.
            get { return PropertyType; }
        }

        public virtual TableInfo Table
        {
            get
            {
                return table;
            }
            set
            {
                table = value;
            }
        }

        /// <summary>
        /// Nothing in this class assigns a column, so it is null unless set from outside.
        /// </summary>
        public virtual ColumnInfo Column
        {
            get
            {
                return column;
            }
            set
            {
                column = value;
            }
        }

        /// <summary>
        /// Returns no select column, matching IsDBField being false.
        /// </summary>
        public virtual IColumn GetSelectColumn()
        {
            return null;
        }

        /// <summary>
        /// Empty, so a non-database property adds nothing to insert or update lists.
        /// </summary>
        public virtual void AddInsertColumn(MetaData.IPropertyMapping mapping, norteNia.DAL.BusinessObjects.IBusinessObject item, System.Collections.Generic.List<string> columns, System.Collections.Generic.List<string> values)
        {
            
        }

        public virtual void AddUpdateColumn(MetaData.IPropertyMapping mapping, norteNia.DAL.BusinessObjects.IBusinessObject item, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> values)
        {
            
        }
    }
}
