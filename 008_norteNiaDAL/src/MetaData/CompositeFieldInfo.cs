/*
 * Describes a computed property made from other properties named by CompositePropertyAttribute.
 * During AddMetaInfo it records their full paths and marks them as dependencies of every relation
 * currently being expanded.
 */
using System.Collections.Generic;
using System.Reflection;
using norteNia.Core.Utilities;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.Queries.Expressions;
using Wintellect.PowerCollections;

namespace norteNia.DAL.MetaData
{
    public class CompositeFieldInfo : FieldInfo
    {
        private readonly ICollection<string> properties = new List<string>();

        public virtual ICollection<string> Properties
        {
            get { return properties; }
        }

        public CompositeFieldInfo(PropertyInfo property)
            : base(property)
        {
        }

        public override void AddMetaInfo(string currentPrefix, IMetaDataIndex metaDataIndex, Set<System.Type> types, Stack<ForeignKeyInfo> foreignKeys)
        {
            base.AddMetaInfo(currentPrefix, metaDataIndex, types, foreignKeys);
            var compositPropertyAttribute = AttributeUtility<CompositePropertyAttribute>.GetAttribute(Property);
            IList<IColumn> cols = new List<IColumn>();
            if (compositPropertyAttribute != null)
            {
                // Names in the attribute are relative to the current prefix: with prefix
                // "Order.Customer" and names Street and City, the stored paths are
                // "Order.Customer.Street" and "Order.Customer.City".
                foreach (string propertyName in compositPropertyAttribute.Properties)
                {
                    string fullName;
                    if (!string.IsNullOrEmpty(currentPrefix))
                    {
                        fullName = string.Format("{0}.{1}", currentPrefix, propertyName);
                    }
                    else
                    {
                        fullName = propertyName;
                    }
                    properties.Add(fullName);
                    cols.Add(new PropertyColumn(fullName));
                }
            }
            // Each foreign key on the stack belongs to an enclosing relation. At top level the
            // stack is empty and no dependency is recorded, and without the attribute cols is
            // empty, so nothing is added either.
            foreach (ForeignKeyInfo keyInfo in foreignKeys)
            {
                keyInfo.Dependencies.AddMany(cols);
            }
        }
    }
}
