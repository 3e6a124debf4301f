/*
 * Base for criteria that join two other criteria with a logical operator, such as the and
 * expression. It stores both sides and the operator, and unions their required columns at
 * construction. It renders "(left op right)" and leaves the in-memory CheckItem to subclasses.
 */
using System;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using log4net;
using norteNia.DAL.MetaData;
using norteNia.Core.Logging;
using norteNia.DAL.Queries.Expressions;
using Wintellect.PowerCollections;
using norteNia.Core.Config.Constants;

namespace norteNia.DAL.Queries.Expressions
{
	public abstract class BooleanExpression : Expression, ICriterion 
	{
		private readonly ICriterion left;
		private readonly ICriterion right;
		private readonly string op;
		private readonly Set<IColumn> requiredColumns;

		protected BooleanExpression(ICriterion left, ICriterion right, string op)
		{
			this.left = left;
			this.right = right;
			this.op = op;
			requiredColumns = new Set<IColumn>();
			if (left != null)
				requiredColumns.UnionWith(left.GetRequiredColumns());
			if (right != null)
				requiredColumns.UnionWith(right.GetRequiredColumns());
		}

		/// <summary>
		/// Subclasses decide how the two sides' results combine for one business object.
		/// </summary>
		public abstract bool CheckItem(IBusinessObject item);


		public virtual string Op
		{
			get { return op; }
		}


		public ICriterion Left
		{
			get { return left; }
		}


		public ICriterion Right
		{
			get { return right; }
		}
		

		/// <summary>
		/// A null criterion returns this node unchanged, so optional filters can be chained without
		/// checks. Or below follows the same rule.
		/// </summary>
		public BooleanExpression And(ICriterion criterion)
		{
			BooleanExpression expression = this;

			if (criterion != null)
				expression = new AndExpression(this, criterion);

			return expression;
		}


		public BooleanExpression Or(ICriterion criterion)
		{
			BooleanExpression expression = this;

			if (criterion != null)
				expression = new OrExpression(this, criterion);

			return expression;
		}


		public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
		{
			// Both sides are rendered as they are; empty sides are handled only where a subclass
			// overrides this, as AndExpression does.
			return string.Format("({0} {1} {2})", Left.BuildExpression(adapter, mapping), Op, Right.BuildExpression(adapter, mapping)); ;
		}


		public override Set<IColumn> GetRequiredColumns()
		{
			return requiredColumns;
		}

    	public override String ToString()
    	{
			return string.Format("({0} {1} {2})", Left, Op, Right);
    	}
	}
}
