using System;
using System.Text;
using norteNia.Core.Logging;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using Wintellect.PowerCollections;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// Property Column.
    /// </summary>
    public class PropertyColumn : IColumn, IEquatable<PropertyColumn>
    {
        private readonly string propertyName;

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <value>The name of the property.</value>
        public string PropertyName
        {
            get { return propertyName; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyColumn"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public PropertyColumn(string propertyName)
        {
            this.propertyName = propertyName;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="obj">An object to compare with this object.</param>
        public bool Equals(PropertyColumn obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return Equals(obj.propertyName, propertyName);
        }

        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != typeof(PropertyColumn))
            {
                return false;
            }

            return Equals((PropertyColumn)obj);
        }

        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            return propertyName == null ? 0 : propertyName.GetHashCode();
        }


        /// <summary>
        /// Builds the sql.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="mapping">The mapping.</param>
        /// <returns></returns>
        public string BuildSql(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            // The property must be mapped and backed by a database field; otherwise this throws
            // rather than rendering nothing.
            if (mapping.ContainsProperty(propertyName) && mapping[propertyName].IsDBField)
            {
                StringBuilder result = 
                    new StringBuilder(adapter.GenerateColumnName(mapping[propertyName].Table, mapping[propertyName].Column));
                if (!string.IsNullOrEmpty(mapping[propertyName].Column.Alias))
                {
                    // A mapped column alias takes precedence over the property-derived alias.
                    result.AppendFormat(" as {0}", mapping[propertyName].Column.Alias);
                }
                else
                {
                    // Dots are stripped to form a legal alias, for example "Address.City" becomes
                    // "AddressCity".
                    result.AppendFormat(" as {0}", propertyName.Replace(".", String.Empty));
                }

                return result.ToString();
            }
            throw new CustomException(string.Format("Type \"{0}\" doesn't contain property \"{1}\" or it doesn't have database mapping.",
                        mapping.EntityType, propertyName));
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public object GetValue(IBusinessObject item)
        {
            // Reads the property by name for in-memory checks, bypassing the mapping used for SQL.
            return item.GetProperty(PropertyName);
        }
    }
}
