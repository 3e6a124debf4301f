/*
 * Base for arithmetic nodes with two value operands, such as the add and divide expressions. It
 * holds both operands and an operator string, and gathers their required columns at construction.
 * It renders "(left op right)" both for SQL and for ToString. Subclasses supply GetValue for
 * in-memory evaluation.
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
	public abstract class BinaryValueableExpression : ValueableExpression
	{
		private readonly IValueableExpression leftExpression;
		private readonly IValueableExpression rightExpression;
		private readonly Set<IColumn> requiredColumns;
		private readonly string op;


		protected BinaryValueableExpression(IValueableExpression leftExpression, IValueableExpression rightExpression, string op)
		{
			this.leftExpression = leftExpression;
			this.rightExpression = rightExpression;
			this.op = op;

			// Built once from the operands, and a null operand adds nothing.
			requiredColumns = new Set<IColumn>();
			if (leftExpression != null)
				requiredColumns.UnionWith(leftExpression.GetRequiredColumns());
			if (rightExpression != null)
				requiredColumns.UnionWith(rightExpression.GetRequiredColumns());
		}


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
		/// True when either operand is null, so CompareExpression renders a comparison against this
		/// node as a null test.
		/// </summary>
		public override bool IsNull
		{
			get { return leftExpression.IsNull || rightExpression.IsNull; }
		}


		public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
		{
			// The outer parentheses keep nesting intact. Applying another operator to an add node
			// renders as "((a op b) op c)", whatever precedence SQL gives the operators.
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
