/*
 * Describes a DELETE by its where criterion, which can be built from a condition, from an object's
 * primary key, or by ANDing conditions. The SQL text is left to the adapter passed to GenrateSql.
 */
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.MetaData;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;

namespace norteNia.DAL.Queries
{
    public class DeleteQuery : ISqlQuery
    {
        private ICriterion where;

        public ICriterion Where
        {
            get { return where; }
            set { where = value; }
        }

        public DeleteQuery() { }

        public DeleteQuery(ICriterion where)
        {
            this.where = where;
        }

        public DeleteQuery(IBusinessObject item)
        {
            // Filters on the item's primary key property being equal to its key value.
            AddWhereClause(Expression.Equal(item.PropertyMapping.PrimaryKey.PropertyName, item.PrimaryKeyValue));
        }

        public ICriterion AddWhereClause(ICriterion condition)
        {
            if (Where == null)
            {
                Where = condition;
            }
            else
            {
                // The new condition goes first, so adding c2 after c1 gives c2.And(c1).
                Where = condition.And(where);
            }
            return Where;
        }

        public string GenrateSql(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            return adapter.GenerateDeleteQuery(this, mapping);
        }
    }
}
