/*
 * Describes a property that points to another entity through a many-to-one relation and expands
 * that entity's properties into the owner's metadata index. The constructor reads the relation,
 * save and delete attributes. AddMetaInfo registers the field, records a ForeignKeyInfo in the
 * index and pushes it onto the shared stack, so each plain field found beneath it lists itself as
 * a dependency of that join. The shared type set holds the relation types on the current path and
 * stops a type from expanding its own relations again. For insert and update the field contributes
 * only its key column, filled from the related object's primary key.
 */
using System.Collections.Generic;
using System.Reflection;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.DAL.MetaData.DataBase;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Utilities;
using Wintellect.PowerCollections;

namespace norteNia.DAL.MetaData
{
    public class ComplexDBFieldInfo : SimpleDBFieldInfo
    {
        /// <summary>
        /// Cascade settings stay at the enum default unless SaveActionAttribute or
        /// DeleteActionAttribute is present on the property.
        /// </summary>
        private CascadeTypes saveAction;
        private CascadeTypes deleteAction;
        private string foreignKeyColumn;
        private string primaryKeyColumn;
        private TableInfo mainTable;
        private string primaryKeyPropertyName;
        private JoinTypes joinType;

        public CascadeTypes SaveAction
        {
            get { return saveAction; }
            set { saveAction = value; }
        }

        public CascadeTypes DeleteAction
        {
            get { return deleteAction; }
            set { deleteAction = value; }
        }

        public string ForeignKeyColumn
        {
            get { return foreignKeyColumn; }
            set { foreignKeyColumn = value; }
        }

        public string PrimaryKeyColumn
        {
            get { return primaryKeyColumn; }
            set { primaryKeyColumn = value; }
        }

        public TableInfo MainTable
        {
            get { return mainTable; }
            set { mainTable = value; }
        }

        public string PrimaryKeyPropertyName
        {
            get { return primaryKeyPropertyName; }
            set { primaryKeyPropertyName = value; }
        }

        public JoinTypes JoinType
        {
            get { return joinType; }
            set { joinType = value; }
        }

        /// <summary>
        /// True by default. It is cleared by the relation attribute, or during AddMetaInfo when the
        /// related type is already being expanded higher on the path; when false, inner properties
        /// are created with parseChild false.
        /// </summary>
        private bool parseInnerProperties = true;

        public bool ParseInnerProperties
        {
            get { return parseInnerProperties; }
        }

        public ComplexDBFieldInfo(PropertyInfo property, TableInfo table)
            : base(property, table)
        {
            var manyToOneAttribute = AttributeUtility<ManyToOneRelation>.GetAttribute(property);
            if (manyToOneAttribute != null)
            {
                // Replaces any column set by the base constructor, because the stored column of a
                // relation is the foreign key column on the owner's table.
                Column = new ColumnInfo(manyToOneAttribute.ForeignKeyFieldName);
                ForeignKeyColumn = manyToOneAttribute.ForeignKeyFieldName;
                PrimaryKeyColumn = manyToOneAttribute.PrimaryKeyFieldName;
                // Built while the prefix is still unset, so it uses the bare property name:
                // property Customer with key property Id gives "Customer.Id".
                PrimaryKeyPropertyName = string.Format("{0}.{1}", PropertyName, manyToOneAttribute.PrimaryKeyPropertyName);
                // The main table is the related entity's table, with the alias given by the
                // attribute.
                MainTable = new TableInfo(manyToOneAttribute.MainTableName, manyToOneAttribute.MainTableAlias);
                JoinType = manyToOneAttribute.JoinType;
                parseInnerProperties = manyToOneAttribute.ParseInnerProperties;
            }
            var saveActionAttribute = AttributeUtility<SaveActionAttribute>.GetAttribute(property);
            if (saveActionAttribute != null)
            {
                SaveAction = saveActionAttribute.CascadeType;
            }
            var deleteActionAttribute = AttributeUtility<DeleteActionAttribute>.GetAttribute(property);
            if (deleteActionAttribute != null)
            {
                this.DeleteAction = deleteActionAttribute.CascadeType;
            }
        }

        public override void AddMetaInfo(string currentPrefix, IMetaDataIndex metaDataIndex, Set<System.Type> types, Stack<ForeignKeyInfo> foreignKeys)
        {
            // The base call registers this field under its full path. It adds nothing to the
            // foreign keys already on the stack because it skips ComplexDBFieldInfo instances, and
            // this field's own key is pushed only afterwards.
            base.AddMetaInfo(currentPrefix, metaDataIndex, types, foreignKeys);
            // Main table and primary key column describe the related side; the owner's table and
            // the foreign key column describe this side.
            ForeignKeyInfo fkInfo = new ForeignKeyInfo(MainTable, new ColumnInfo(PrimaryKeyColumn), Table, new ColumnInfo(ForeignKeyColumn), JoinType);
            metaDataIndex.AddForeignKey(fkInfo);
            foreignKeys.Push(fkInfo);
            // Inner properties come from InstantinateType, which InstantinateTypeAttribute can set
            // to another type, while the recursion check below uses the declared PropertyType.
            PropertyInfo[] properties = InstantinateType.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            bool addedType = false;
            // Example: Order.Customer is of type Customer, and Customer has a Referrer of type
            // Customer. Expanding Order.Customer adds Customer to the set. When
            // Order.Customer.Referrer is reached, Customer is already there, so Referrer's inner
            // fields are created with parseChild false, none of them becomes a ComplexDBFieldInfo,
            // and the recursion ends.
            if (types.Contains(PropertyType))
            {
                parseInnerProperties = false;
            }
            else
            {
                types.Add(PropertyType);
                addedType = true;
            }
            if(!ArrayUtility.IsNullOrEmpty(properties))
            {
                foreach (PropertyInfo info in properties)
                {
                    // Inner fields are placed on MainTable and take this field's full path as
                    // prefix, so Name under Order.Customer registers as "Order.Customer.Name".
                    IMetaInfo f = metaDataIndex.CreateFieldInfo(info, MainTable, parseInnerProperties);
                    f.IsEncrypted = IsEncrypted;
                    f.AddMetaInfo(PropertyName, metaDataIndex, types, foreignKeys);
                }
            }
            // Only the call that added the type removes it, so the type stays in the set while any
            // enclosing expansion of it is still running.
            if (addedType)
            {
                types.Remove(PropertyType);
            }
            // Pops this key so that fields visited after this relation are not recorded as its
            // dependencies; each call pushes and pops exactly one entry.
            foreignKeys.Pop();
        }

        /// <summary>
        /// Unlike the base, which returns a PropertyColumn for its path, the relation adds no
        /// select column of its own; the inner fields registered in AddMetaInfo return their own.
        /// </summary>
        public override IColumn GetSelectColumn()
        {
            return null;
        }

        public override void AddInsertColumn(MetaData.IPropertyMapping mapping, norteNia.DAL.BusinessObjects.IBusinessObject item, System.Collections.Generic.List<string> columns, System.Collections.Generic.List<string> values)
        {
            // Only the field's own table takes the column; AllowNulls adds it even when the
            // related key is null.
            if (Table.TableName.Equals(mapping.Table.TableName) && (mapping.GetPropertyValue(item, PrimaryKeyPropertyName) != null || AllowNulls))
            {
                // Both lists receive property paths rather than values: the column under
                // PropertyName, and as its value the path of the related key, such as
                // "Customer.Id".
                columns.Add(PropertyName);
                values.Add(PrimaryKeyPropertyName);    
            }
        }

        public override void AddUpdateColumn(MetaData.IPropertyMapping mapping, norteNia.DAL.BusinessObjects.IBusinessObject item, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> values)
        {
            if (Table.TableName.Equals(mapping.Table.TableName))
            {
                IBusinessObject propertyValue = mapping.GetPropertyValue(item, PropertyName) as IBusinessObject;
                // Anything that is not an IBusinessObject, null included, counts as no related
                // object. In that case null is written only with AllowNulls; otherwise the column
                // is left out of the update.
                if (propertyValue != null)
                {
                    // The related object's primary key value is written as the foreign key.
                    values.Add(new System.Collections.Generic.KeyValuePair<string, object>(PropertyName, propertyValue.PrimaryKeyValue));
                } else if(AllowNulls)
                {
                    values.Add(new System.Collections.Generic.KeyValuePair<string, object>(PropertyName, null));
                }
            }
        }
    }
}
