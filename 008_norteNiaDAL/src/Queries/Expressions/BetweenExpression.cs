/*
 * Tests whether a value lies between two limits. It renders "(value between low and high)" with
 * the configured operators and checks items in memory through IComparable. The columns that the
 * three parts need are gathered once in the constructor and returned by GetRequiredColumns. And
 * and Or wrap the node in a new AndExpression or OrExpression.
 */
using System;
using System.Data;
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
	public class BetweenExpression : Expression, ICriterion
	{
		private readonly IValueableExpression expression;
		private readonly IValueableExpression leftLimit;
		private readonly IValueableExpression rightLimit;
		private readonly Set<IColumn> requiredColumns;

		public IValueableExpression Expression
		{
			get { return expression; }
		}


		public IValueableExpression LeftLimit
		{
			get { return leftLimit; }
		}


		public IValueableExpression RightLimit
		{
			get { return rightLimit; }
		}

		public BetweenExpression(IValueableExpression expression, IValueableExpression leftLimit, IValueableExpression rightLimit)
		{
			this.expression = expression;
			this.leftLimit = leftLimit;
			this.rightLimit = rightLimit;

			// Null parts are skipped here, so the set holds only columns from the parts that were
			// given.
			requiredColumns = new Set<IColumn>();
			if (expression != null)
				requiredColumns.UnionWith(expression.GetRequiredColumns());
			if (leftLimit != null)
				requiredColumns.UnionWith(leftLimit.GetRequiredColumns());
			if (rightLimit != null)
				requiredColumns.UnionWith(rightLimit.GetRequiredColumns());

		}


		public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
		{
			return string.Format("({0} {1} {2} {3} {4})", Expression.BuildExpression(adapter, mapping), Config<SqlConstants>.Current.BetweenOperator,
				leftLimit.BuildExpression(adapter, mapping), Config<SqlConstants>.Current.AndOperator, rightLimit.BuildExpression(adapter, mapping));
		}


		public override Set<IColumn> GetRequiredColumns()
		{
			return requiredColumns;
		}


		/// <summary>
		/// Unlike BooleanExpression.And, a null criterion is not skipped and is wrapped as given.
		/// </summary>
		public BooleanExpression And(ICriterion criterion)
		{
			return new AndExpression(this, criterion);
		}


		public BooleanExpression Or(ICriterion criterion)
		{
			return new OrExpression(this, criterion);
		}


		public bool CheckItem(IBusinessObject item)
		{
			// Any part whose value is null or not IComparable becomes null here.
			IComparable leftLimitValue = LeftLimit.GetValue(item) as IComparable;
			IComparable rightLimitValue = RightLimit.GetValue(item) as IComparable;
			IComparable value = Expression.GetValue(item) as IComparable;

			bool result = true;
			// Both limits are inclusive. With limits 1 and 10, a value of 10 gives 1.CompareTo(10)
			// = -1 and 10.CompareTo(10) = 0, so it passes. If either limit is missing, the test is
			// skipped and the item passes.
			if (leftLimitValue != null && rightLimitValue != null)
				result = leftLimitValue.CompareTo(value) <= 0 && rightLimitValue.CompareTo(value) >= 0;

			return result;
		}
	}
}
