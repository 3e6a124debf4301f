/*
 * Class attribute storing a table name and a field name, both set at construction and exposed
 * read-only. This type does not interpret them.
 */
using System;

namespace norteNia.DAL.Attributes.Schema
{
    [AttributeUsage (AttributeTargets.Class)]
    public class CyclicReference : Attribute
    {
        private readonly string tableName;
        private readonly string fieldName;

        public string TableName {
            get {
                return tableName;
            }
        }

        public string FieldName {
            get {
                return fieldName;
            }
        }

        public CyclicReference (string tableName, string fieldName)
        {
            this.tableName = tableName;
            this.fieldName = fieldName;
        }
    }
}
