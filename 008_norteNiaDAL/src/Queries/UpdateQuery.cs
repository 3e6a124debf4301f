/*
 * Describes an SQL UPDATE: the name/value pairs to set and a WHERE criterion, optionally tied to a
 * business object. A query built from an item starts with a primary-key equality condition, and
 * later conditions are combined with And. GenrateSql hands the query to the adapter's
 * GenerateUpdateQuery.
 */
using System.Collections.Generic;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;

namespace norteNia.DAL.Queries
{
    public class UpdateQuery : ISqlQuery
    {
        private readonly IBusinessObject item;
        /// <summary>
        /// Stays null until the first AddValue, so Values returns null when nothing has been set.
        /// </summary>
        private List<KeyValuePair<string, object>> values;
        private ICriterion where;

        public IBusinessObject Item
        {
            get { return item; }
        }

        public List<KeyValuePair<string, object>> Values
        {
            get { return values; }
        }

        public ICriterion Where
        {
            get { return where; }
            set { where = value; }
        }

        public UpdateQuery()
        {
        }

        public UpdateQuery(IBusinessObject item)
        {
            // Filters on the mapping's primary key property equal to the item's current key value,
            // so the update targets that row.
            AddWhereClause(Expression.Equal(item.PropertyMapping.PrimaryKey.PropertyName, item.PrimaryKeyValue));
            this.item = item;
        }

        #region ISqlQuery Members

        public string GenrateSql(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            return adapter.GenerateUpdateQuery(this, mapping);
        }

        #endregion

        public ICriterion AddWhereClause(ICriterion condition)
        {
            if (Where == null)
            {
                Where = condition;
            }
            else
            {
                // The new condition comes first. For example, key filter K followed by
                // AddWhereClause(C) gives C.And(K).
                Where = condition.And(where);
            }
            return Where;
        }

        /// <summary>
        /// Appends without checking for duplicates, so adding one property twice keeps both pairs.
        /// Returns this so calls can be chained.
        /// </summary>
        public UpdateQuery AddValue(string property, object value)
        {
            if (values == null)
            {
                values = new List<KeyValuePair<string, object>>();
            }
            values.Add(new KeyValuePair<string, object>(property, value));
            return this;
        }
    }
}
