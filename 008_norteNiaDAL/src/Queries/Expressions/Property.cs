/*
 * Represents a business-object property in a query expression, used both to render SQL and to test
 * objects in memory. GetValue reads the named property from an item. BuildExpression turns the
 * name into a table-qualified column through a property mapping, adopting the caller's mapping on
 * first use and keeping it. The one required column is fixed from the name at construction, and
 * equality and hashing depend on the name alone.
 */
using System;

using norteNia.Core;
using norteNia.DAL.Adapters;
using norteNia.DAL.MetaData;
using norteNia.DAL.BusinessObjects;
using Wintellect.PowerCollections;
using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// 属性表达式
    /// </summary>
    public class Property : ValueableExpression
    {
        private readonly string propertyName;

        /// <summary>
        /// Holds exactly one PropertyColumn for the name, and GetRequiredColumns returns this same
        /// set instance on every call.
        /// </summary>
        private readonly Set<IColumn> requiredColumns;

        public string PropertyName
        {
            get { return propertyName; }
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        public Property(string propertyName)
        {
            this.propertyName = propertyName;
            requiredColumns = new Set<IColumn>();
            requiredColumns.Add(new PropertyColumn(PropertyName));
        }

        /// <summary>
        /// Setting the mapping here means BuildExpression ignores any mapping it is later given.
        /// </summary>
        public Property(string propertyName, IPropertyMapping propertyMapping)
            : this(propertyName)
        {
            PropertyMapping = propertyMapping;
        }

        public override object GetValue(IBusinessObject item)
        {
            return item.GetProperty(PropertyName);
        }

        public IPropertyMapping PropertyMapping { get; set; }

        /// <summary>
        /// Indicates that the value of expression is <code>null</code>.
        /// </summary>
        public override bool IsNull
        {
            get { return false; }
        }

        /// <summary>
        /// 生成表达式
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="mapping"></param>
        /// <returns></returns>
        public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            // The first mapping passed in is stored, so later calls that pass a different mapping
            // still resolve against this one.
            if (PropertyMapping == null)
            {
                PropertyMapping = mapping;
            }
            // Both checks matter: a property that is mapped but is not a database field cannot
            // become a column and ends in the exception below.
            if (PropertyMapping.ContainsProperty(propertyName) && PropertyMapping[propertyName].IsDBField)
            {
                return adapter.GenerateColumnName( PropertyMapping[propertyName].Table,  PropertyMapping[propertyName].Column);
            }
            else
            {
                throw new CustomException(string.Format("Type \"{0}\" doesn't contain property \"{1}\" or it doesn't have database mapping.",  PropertyMapping.EntityType, propertyName));
            }
        }

        /// <summary>
        /// Gets required columns from table.
        /// </summary>
        /// <returns>Required columns.</returns>
        public override Set<IColumn> GetRequiredColumns()
        {
            return requiredColumns;
        }

        public override string ToString()
        {
            return propertyName;
        }

        /// <summary>
        /// Compares names only, with ordinal string equality, so instances over different mappings
        /// are equal; two null names also count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            Property toCompare = obj as Property;
            if (toCompare == null)
            {
                return false;
            }
            if ( PropertyName != null)
            {
                if (!PropertyName.Equals(toCompare.PropertyName))
                {
                    return false;
                }
            }
            else if (toCompare.PropertyName != null)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 0;
            if ( PropertyName != null)
            {
                // Hashes only the name to match Equals; a null name gives 0.
                hash = 37 * PropertyName.GetHashCode();
            }
            return hash;
        }
    }
}
