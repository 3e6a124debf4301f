/*
 * Base for nodes that have a value, adding fluent builders. Each call returns a new node with this
 * one as the left operand, and the receiver is not changed. For example,
 * Property("Price").Multiply(2).GreatThen(100) builds a greater-than node over a multiply node.
 * Subclasses supply IsNull and GetValue for SQL null handling and in-memory checks.
 */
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
	public abstract class ValueableExpression : Expression, IValueableExpression
	{
		/// <summary>
		/// When true, a comparison node built with this as its right side renders a null test
		/// instead of the operator.
		/// </summary>
		public abstract bool IsNull { get; }


		/// <summary>
		/// Evaluates the node against one business object for in-memory filtering. The arithmetic
		/// subclasses return null when an operand is null.
		/// </summary>
		public abstract object GetValue(IBusinessObject item);


		public ValueableExpression Add(object value)
		{
			// Value(value) here is the static Expression.Value factory, called without a property
			// name, unlike the Expression.Add overload that takes one.
			return new AddExpression(this, Value(value));
		}

		public ValueableExpression Add(IValueableExpression expression)
		{
			return new AddExpression(this, expression);
		}

		public ValueableExpression Substract(object value)
		{
			return new SubstractExpression(this, Value(value));
		}

		public ValueableExpression Substract(IValueableExpression expression)
		{
			return new SubstractExpression(this, expression);
		}

		public ValueableExpression Multiply(object value)
		{
			return new MultiplyExpression(this, Value(value));
		}

		public ValueableExpression Multiply(IValueableExpression expression)
		{
			return new MultiplyExpression(this, expression);
		}

		public ValueableExpression Divide(object value)
		{
			return new DivideExpression(this, Value(value));
		}

		public ValueableExpression Divide(IValueableExpression expression)
		{
			return new DivideExpression(this, expression);
		}

		public CompareExpression Equal(object value)
		{
			return new EqExpression(this, Value(value));
		}

		public CompareExpression Equal(IValueableExpression expression)
		{
			return new EqExpression(this, expression);
		}

		/// <summary>
		/// Named UnEqual here while the static factory is NotEqual; both build a NotEqExpression.
		/// </summary>
		public CompareExpression UnEqual(object value)
		{
			return new NotEqExpression(this, Value(value));
		}

		public CompareExpression UnEqual(IValueableExpression expression)
		{
			return new NotEqExpression(this, expression);
		}

		public CompareExpression LessThen(object value)
		{
			return new LtExpression(this, Value(value));
		}

		public CompareExpression LessThen(IValueableExpression expression)
		{
			return new LtExpression(this, expression);
		}

		public CompareExpression LessThenOrEqual(object value)
		{
			return new LeExpression(this, Value(value));
		}

		public CompareExpression LessThenOrEqual(IValueableExpression expression)
		{
			return new LeExpression(this, expression);
		}

		public CompareExpression GreatThen(object value)
		{
			return new GtExpression(this, Value(value));
		}

		public CompareExpression GreatThen(IValueableExpression expression)
		{
			return new GtExpression(this, expression);
		}

		public CompareExpression GreatThenOrEqual(object value)
		{
			return new GeExpression(this, Value(value));
		}

		public CompareExpression GreatThenOrEqual(IValueableExpression expression)
		{
			return new GeExpression(this, expression);
		}

		/// <summary>
		/// The mask string goes to LikeExpression as given.
		/// </summary>
		public ICriterion Like(string mask)
		{
			return new LikeExpression(this, mask);
		}
	}
}
