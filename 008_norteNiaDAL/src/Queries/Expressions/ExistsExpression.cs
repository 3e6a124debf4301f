using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using Wintellect.PowerCollections;
using norteNia.Core.Config.Constants;

using norteNia.Core.Logging;
using norteNia.DAL.Constants;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// The EXISTS operator is used in combination with a subquery and is used to
    /// determine whether a subquery has any records.
    /// </summary>
    public class ExistsExpression : Expression, ICriterion
    {
        /// <summary>
        /// Both constructors share this subquery instance, so BuildExpression may assign its
        /// Mapping as a side effect.
        /// </summary>
        private readonly SelectQuery subQuery;
        private readonly string op = Config<SqlConstants>.Current.Exists;
        private readonly Set<IColumn> requiredColumns = new Set<IColumn>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ExistsExpression"/> class.
        /// </summary>
        /// <param name="subQuery">The sub query.</param>
        public ExistsExpression(SelectQuery subQuery)
        {
            this.subQuery = subQuery;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExistsExpression"/> class.
        /// </summary>
        /// <param name="subQuery">The sub query.</param>
        /// <param name="requiredColumns">The required columns.</param>
        public ExistsExpression(SelectQuery subQuery, Set<IColumn> requiredColumns)
            : this(subQuery)
        {
            // Replaces the empty default set, so a null argument makes GetRequiredColumns return
            // null.
            this.requiredColumns = requiredColumns;
        }

        /// <summary>
        /// Gets the sub query.
        /// </summary>
        /// <value>The sub query.</value>
        public SelectQuery SubQuery
        {
            get { return subQuery; }
        }

        /// <summary>
        /// Gets the op.
        /// </summary>
        /// <value>The op.</value>
        public virtual string Op
        {
            get { return op; }
        }

        /// <summary>
        /// Builds the expression.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="mapping">The mapping.</param>
        /// <returns></returns>
        public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            // A subquery without its own mapping borrows the outer query's mapping, so the first
            // build fixes the subquery's Mapping for every later build.
            if (SubQuery.Mapping == null)
            {
                SubQuery.Mapping = mapping;
            }
            // Renders as the operator followed by the parenthesised subquery SQL; the subquery is
            // built with its own mapping, which may differ from the outer one.
            return string.Format("{0}({1})", Op, SubQuery.GenrateSql(adapter, SubQuery.Mapping));
        }

        /// <summary>
        /// Gets the required columns.
        /// </summary>
        /// <returns></returns>
        public override Set<IColumn> GetRequiredColumns()
        {
            // Returns the set given to the constructor, or an empty set, so callers share it by
            // reference.
            return requiredColumns;
        }

        /// <summary>
        /// And the specified expression.
        /// </summary>
        /// <param name="criterion">The expression.</param>
        /// <returns>The result expression.</returns>
        public BooleanExpression And(ICriterion criterion)
        {
            return new AndExpression(this, criterion);
        }

        /// <summary>
        /// Or the specified expression.
        /// </summary>
        /// <param name="criterion">The expression.</param>
        /// <returns>The result expression.</returns>
        public BooleanExpression Or(ICriterion criterion)
        {
            return new OrExpression(this, criterion);
        }

        /// <summary>
        /// Checks if item meet the criteria.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public bool CheckItem(IBusinessObject item)
        {
            // An existence check needs the database, so in-memory matching is not supported and
            // always throws.
            throw new CustomException("ExistsExpression can not be used together with database encryption.");
        }
    }
}
