using System;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using log4net;
using norteNia.DAL.MetaData;
using norteNia.Core.Logging;
using norteNia.DAL.Queries.Expressions;
using Wintellect.PowerCollections;
using norteNia.DAL.Constants;
using norteNia.Core.Config.Constants;

namespace norteNia.DAL.Queries.Expressions
{
	/// <summary>
	/// Binary comparison of two value nodes; a null right side becomes an IS NULL or IS NOT NULL
	/// test for equality and not-equal.
	/// </summary>
	public abstract class CompareExpression : Expression, ICriterion
	{
		private readonly IValueableExpression leftExpression;
		private readonly IValueableExpression rightExpression;
		private readonly string op;
		private readonly Set<IColumn> requiredColumns;
		
		protected CompareExpression(IValueableExpression leftExpression, IValueableExpression rightExpression, string op)
		{
			this.leftExpression = leftExpression;
			this.rightExpression = rightExpression;
			this.op = op;
			requiredColumns = new Set<IColumn>();
			if (leftExpression != null)
				requiredColumns.UnionWith(leftExpression.GetRequiredColumns());
			if (rightExpression != null)
				requiredColumns.UnionWith(rightExpression.GetRequiredColumns());
		}

		public abstract bool CheckItem(IBusinessObject item);


		public virtual string Op
		{
			get { return op; }
		}


		public IValueableExpression LeftExpression
		{
			get { return leftExpression; }
		}


		public IValueableExpression RightExpression
		{
			get { return rightExpression; }
		}

		/// <summary>
		/// A null criterion is passed straight to AndExpression here, unlike BooleanExpression.And.
		/// </summary>
		public BooleanExpression And(ICriterion criterion)
		{
			return new AndExpression(this, criterion);
		}


		public BooleanExpression Or(ICriterion criterion)
		{
			return new OrExpression(this, criterion);
		}


		public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
		{
			// SQL "= NULL" never matches, so a null right side is rendered as "left IS NULL" for
			// equality and "left IS NOT NULL" for not-equal. Other operators, such as < and >,
			// keep their comparison with NULL, which matches no row, as CheckItem does in memory.
			if (RightExpression == null || RightExpression.IsNull)
			{
				string nullTest = Op;
				if (Op == Config<SqlConstants>.Current.EqualityOperator)
					nullTest = Config<SqlConstants>.Current.IsOperator;
				else if (Op == Config<SqlConstants>.Current.NonEualityOperator)
					nullTest = Config<SqlConstants>.Current.IsOperator + " " + Config<SqlConstants>.Current.NotOperator;
				return string.Format("({0} {1} {2})", LeftExpression.BuildExpression(adapter, mapping), nullTest, Config<SqlConstants>.Current.NullValue);
			}
			
			return string.Format("({0} {1} {2})", LeftExpression.BuildExpression(adapter, mapping), Op, RightExpression.BuildExpression(adapter, mapping)); 
		}


		public override Set<IColumn> GetRequiredColumns()
		{
			return requiredColumns;
		}

    	public override String ToString()
    	{
			return string.Format("({0} {1} {2})", LeftExpression, Op, RightExpression);
    	}
	}
}
