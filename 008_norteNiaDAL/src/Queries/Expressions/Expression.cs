/*
 * Root of the query expression tree and its factory. Every node renders itself to SQL through
 * BuildExpression with an adapter and a property mapping, and reports the columns it reads through
 * GetRequiredColumns. The static methods build the concrete nodes, so callers write
 * Expression.Equal("Name", x) instead of naming classes. The nodes returned here chain further
 * through the instance methods of ValueableExpression and BooleanExpression. Property names become
 * Property nodes and plain objects become Value nodes before the node is built.
 */
using System;
using System.Collections.Generic;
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
	public abstract class Expression : IExpression
	{
		/// <summary>
		/// Each node renders its own text and nests its children's output, passing the adapter and
		/// mapping down unchanged.
		/// </summary>
		public abstract string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping);

		/// <summary>
		/// Returns the columns the node references. The nodes shown gather this set from their
		/// children at construction, except Function, which returns an empty set.
		/// </summary>
		public abstract Set<IColumn> GetRequiredColumns();

		/// <summary>
		/// These factories share their names with the Property and Value types. Inside Expression
		/// and its subclasses, a bare Value(x) call therefore means the factory method.
		/// </summary>
		public static Property Property(string propertyName)
		{
			return new Property(propertyName);
		}

		public static Property Property(string propertyName, IPropertyMapping mapping)
		{
			return new Property(propertyName, mapping);
		}

		public static Value Value(object value)
		{
			return new Value(value);
		}

		/// <summary>
		/// The arithmetic and equality factories that take a property name pass it here along with
		/// the value.
		/// </summary>
		public static Value Value(object value, string propertyName)
		{
			return new Value(value, propertyName);
		}

		public static Value Value(object value, Type propertyType)
		{
			return new Value(value, propertyType);
		}

		public static Value Value(object value, bool escape)
		{
			return new Value(value, escape);
		}

		public static ValueableExpression Add(string leftPropertyName, object value)
		{
			// The right-hand object is wrapped together with the left property's name, so
			// Add("Qty", 1) builds an AddExpression of Property Qty and a Value of 1 carrying
			// "Qty". Substract, Multiply and Divide follow the same pattern.
			return new AddExpression(Property(leftPropertyName), Value(value, leftPropertyName));
		}

		public static ValueableExpression Add(string leftPropertyName, IValueableExpression expression)
		{
			return new AddExpression(Property(leftPropertyName), expression);
		}

		public static ValueableExpression Add(IValueableExpression leftExpression, IValueableExpression rightExpression)
		{
			return new AddExpression(leftExpression, rightExpression);
		}

		public static ValueableExpression Substract(string leftPropertyName, object value)
		{
			return new SubstractExpression(Property(leftPropertyName), Value(value, leftPropertyName));
		}

		public static ValueableExpression Substract(string leftPropertyName, IValueableExpression expression)
		{
			return new SubstractExpression(Property(leftPropertyName), expression);
		}

		public static ValueableExpression Substract(IValueableExpression leftExpression, IValueableExpression rightExpression)
		{
			return new SubstractExpression(leftExpression, rightExpression);
		}

		public static ValueableExpression Multiply(string leftPropertyName, object value)
		{
			return new MultiplyExpression(Property(leftPropertyName), Value(value, leftPropertyName));
		}

		public static ValueableExpression Multiply(string leftPropertyName, IValueableExpression expression)
		{
			return new MultiplyExpression(Property(leftPropertyName), expression);
		}

		public static ValueableExpression Multiply(IValueableExpression leftExpression, IValueableExpression rightExpression)
		{
			return new MultiplyExpression(leftExpression, rightExpression);
		}

		public static ValueableExpression Divide(string leftPropertyName, object value)
		{
			return new DivideExpression(Property(leftPropertyName), Value(value, leftPropertyName));
		}

		public static ValueableExpression Divide(string leftPropertyName, IValueableExpression expression)
		{
			return new DivideExpression(Property(leftPropertyName), expression);
		}

		public static ValueableExpression Divide(IValueableExpression leftExpression, IValueableExpression rightExpression)
		{
			return new DivideExpression(leftExpression, rightExpression);
		}

		/// <summary>
		/// Equal and NotEqual with a property name also pass that name to the Value. With an
		/// expression on the left, the value is wrapped without one.
		/// </summary>
		public static CompareExpression Equal(string leftPropertyName, object value)
		{
			return new EqExpression(Property(leftPropertyName), Value(value, leftPropertyName));
		}

		public static CompareExpression Equal(string leftPropertyName, IValueableExpression expression)
		{
			return new EqExpression(Property(leftPropertyName), expression);
		}

		public static CompareExpression Equal(IValueableExpression leftExpression, object value)
		{
			return new EqExpression(leftExpression, Value(value));
		}

		public static CompareExpression Equal(IValueableExpression leftExpression, IValueableExpression rightExpression)
		{
			return new EqExpression(leftExpression, rightExpression);
		}

		public static CompareExpression NotEqual(string leftPropertyName, object value)
		{
			return new NotEqExpression(Property(leftPropertyName), Value(value, leftPropertyName));
		}

		public static CompareExpression NotEqual(string leftPropertyName, IValueableExpression expression)
		{
			return new NotEqExpression(Property(leftPropertyName), expression);
		}

		public static CompareExpression NotEqual(IValueableExpression leftExpression, object value)
		{
			return new NotEqExpression(leftExpression, Value(value));
		}

		public static CompareExpression NotEqual(IValueableExpression leftExpression, IValueableExpression rightExpression)
		{
			return new NotEqExpression(leftExpression, rightExpression);
		}

		public static CompareExpression LessThen(string leftPropertyName, object value)
		{
			// Unlike Equal, the ordering factories wrap the value without the property name, even
			// when a name is given.
			return new LtExpression(Property(leftPropertyName), Value(value));
		}

		public static CompareExpression LessThen(string leftPropertyName, IValueableExpression expression)
		{
			return new LtExpression(Property(leftPropertyName), expression);
		}

		public static CompareExpression LessThen(IValueableExpression leftExpression, object value)
		{
			return new LtExpression(leftExpression, Value(value));
		}

		public static CompareExpression LessThen(IValueableExpression leftExpression, IValueableExpression rightExpression)
		{
			return new LtExpression(leftExpression, rightExpression);
		}

		public static CompareExpression LessThenOrEqual(string leftPropertyName, object value)
		{
			return new LeExpression(Property(leftPropertyName), Value(value));
		}

		public static CompareExpression LessThenOrEqual(string leftPropertyName, IValueableExpression expression)
		{
			return new LeExpression(Property(leftPropertyName), expression);
		}

		public static CompareExpression LessThenOrEqual(IValueableExpression leftExpression, object value)
		{
			return new LeExpression(leftExpression, Value(value));
		}

		public static CompareExpression LessThenOrEqual(IValueableExpression leftExpression, IValueableExpression rightExpression)
		{
			return new LeExpression(leftExpression, rightExpression);
		}

		public static CompareExpression GreatThen(string leftPropertyName, object value)
		{
			return new GtExpression(Property(leftPropertyName), Value(value));
		}

		public static CompareExpression GreatThen(string leftPropertyName, IValueableExpression expression)
		{
			return new GtExpression(Property(leftPropertyName), expression);
		}

		public static CompareExpression GreatThen(IValueableExpression leftExpression, object value)
		{
			return new GtExpression(leftExpression, Value(value));
		}

		public static CompareExpression GreatThen(IValueableExpression leftExpression, IValueableExpression rightExpression)
		{
			return new GtExpression(leftExpression, rightExpression);
		}

		public static CompareExpression GreatThenOrEqual(string leftPropertyName, object value)
		{
			return new GeExpression(Property(leftPropertyName), Value(value));
		}

		public static CompareExpression GreatThenOrEqual(string leftPropertyName, IValueableExpression expression)
		{
			return new GeExpression(Property(leftPropertyName), expression);
		}

		public static CompareExpression GreatThenOrEqual(IValueableExpression leftExpression, object value)
		{
			return new GeExpression(leftExpression, Value(value));
		}

		public static CompareExpression GreatThenOrEqual(IValueableExpression leftExpression, IValueableExpression rightExpression)
		{
			return new GeExpression(leftExpression, rightExpression);
		}

		/// <summary>
		/// Joins with nulls allowed: And(null, c) returns c itself, And(c, null) returns c, and two
		/// nulls give null. Optional criteria can therefore be folded together starting from null.
		/// </summary>
		public static ICriterion And(ICriterion left, ICriterion right)
		{
			if (left == null)
				return right;
			else if (right == null)
				return left;
			else
				return new AndExpression(left, right);
		}

		/// <summary>
		/// Same null handling as And, building an OrExpression when both sides are present.
		/// </summary>
		public static ICriterion Or(ICriterion left, ICriterion right)
		{
			if (left == null)
				return right;
			else if (right == null)
				return left;
			else
				return new OrExpression(left, right);
		}

		/// <summary>
		/// The mask is passed as a plain string to LikeExpression.
		/// </summary>
		public static ICriterion Like(IValueableExpression expression, string mask)
		{
			return new LikeExpression(expression, mask);
		}

		public static ICriterion Like(string propertyName, string mask)
		{
			return new LikeExpression(Property(propertyName), mask);
		}

		/// <summary>
		/// Plain limits are wrapped as Value nodes with no property name, and
		/// BetweenExpression.CheckItem treats both limits as inclusive.
		/// </summary>
		public static ICriterion Between(IValueableExpression expression, object leftLimit, object rightLimit)
		{
			return new BetweenExpression(expression, Value(leftLimit), Value(rightLimit));
		}

		public static ICriterion Between(IValueableExpression expression, IValueableExpression leftLimit, IValueableExpression rightLimit)
		{
			return new BetweenExpression(expression, leftLimit, rightLimit);
		}

		public static ICriterion Between(string propertyName, object leftLimit, object rightLimit)
		{
			return new BetweenExpression(Property(propertyName), Value(leftLimit), Value(rightLimit));
		}

		public static ICriterion Between(string propertyName, IValueableExpression leftLimit, IValueableExpression rightLimit)
		{
			return new BetweenExpression(Property(propertyName), leftLimit, rightLimit);
		}

		/// <summary>
		/// List criteria keep their items in an InListExpression.
		/// </summary>
		public static ICriterion In(string propertyName, IEnumerable<int> list)
		{
			return new InListExpression<int>(Property(propertyName), list);
		}

		public static ICriterion In(string propertyName, IEnumerable<int?> list)
		{
			// Nulls are dropped before the list is built: [1, null, 3] becomes [1, 3], and a list
			// of only nulls gives an empty list rather than null.
			ICollection<int> idList = new List<int>();
			foreach (int? id in list)
				if (id.HasValue)
					idList.Add(id.Value);
			return new InListExpression<int>(Property(propertyName), idList);
		}

		public static ICriterion In<TItem, TExpression>(string propertyName, IEnumerable<TItem> list, Func<TItem, TExpression> predicate)
		{
			// Each item is projected through the predicate in order, so the list has one entry per
			// source item and keeps duplicates.
			ICollection<TExpression> idList = new List<TExpression>();
			foreach (TItem item in list)
				idList.Add(predicate(item));
			return new InListExpression<TExpression>(Property(propertyName), idList);
		}


		public static ICriterion In<T>(string propertyName, IEnumerable<T> list)
		{
			return new InListExpression<T>(Property(propertyName), list);
		}

		/// <summary>
		/// Filters by primary keys. Items whose PrimaryKeyValue has no value are skipped, so the
		/// list can be shorter than the input, or empty.
		/// </summary>
		public static ICriterion InID<T>(string propertyName, IEnumerable<T> list)
			where T : class, IBusinessObject, new()
		{
			ICollection<int> idList = new List<int>();
			foreach (T item in list)
				if(item.PrimaryKeyValue.HasValue)
					idList.Add(item.PrimaryKeyValue.Value);

			return new InListExpression<int>(Property(propertyName), idList);
		}

		/// <summary>
		/// The subquery forms build an InExpression whose right side is the SelectQuery itself
		/// rather than a list of values.
		/// </summary>
		public static ICriterion In(string propertyName, SelectQuery subQuery)
		{
			return new InExpression(Property(propertyName), subQuery);
		}

		public static ICriterion In(IValueableExpression expression, SelectQuery subQuery)
		{
			return new InExpression(expression, subQuery);
		}


		/// <summary>
		/// The negated list forms take an ICollection rather than an IEnumerable and build a
		/// NotInListExpression.
		/// </summary>
		public static ICriterion NotIn(string propertyName, ICollection<int> list)
		{
			return new NotInListExpression<int>(Property(propertyName), list);
		}

		public static ICriterion NotIn(string propertyName, ICollection<int?> list)
		{
			// As in In, null ids are dropped, so NotIn with [2, null] excludes only 2.
			ICollection<int> idList = new List<int>();
			foreach (int? id in list)
				if(id.HasValue)
					idList.Add(id.Value);
			return new NotInListExpression<int>(Property(propertyName), idList);
		}

		public static ICriterion NotIn<T>(string propertyName, ICollection<T> list)
		{
			return new NotInListExpression<T>(Property(propertyName), list);
		}

		/// <summary>
		/// Collects keys the same way as InID, skipping items without a primary key value.
		/// </summary>
		public static ICriterion NotInID<T>(string propertyName, ICollection<T> list)
			where T : class, IBusinessObject, new()
		{
			ICollection<int> idList = new List<int>();
			foreach (T item in list)
			if(item.PrimaryKeyValue.HasValue)
				idList.Add(item.PrimaryKeyValue.Value);

			return new NotInListExpression<int>(Property(propertyName), idList);
		}

		public static ICriterion NotIn(string propertyName, SelectQuery subQuery)
		{
			return new NotInExpression(Property(propertyName), subQuery);
		}

		public static ICriterion NotIn(IValueableExpression expression, SelectQuery subQuery)
		{
			return new NotInExpression(expression, subQuery);
		}

		/// <summary>
		/// Exists and NotExists wrap the subquery alone, with no left-hand expression.
		/// </summary>
		public static ICriterion Exists(SelectQuery subQuery)
		{
			return new ExistsExpression(subQuery);
		}

		public static ICriterion NotExists(SelectQuery subQuery)
		{
			return new NotExistsExpression(subQuery);
		}

		/// <summary>
		/// The name is rendered as given around the comma-separated arguments. GetValue of the
		/// resulting Function throws, so it serves SQL only.
		/// </summary>
		public static Function Function(string functionName, params IValueableExpression[] arguments)
		{
			return new Function(functionName, arguments);
		}

		/// <summary>
		/// Sum and Count use the configured function names through their own subclasses.
		/// </summary>
		public static Function Sum(IValueableExpression argument)
		{
			return new SumFunction(argument);
		}

		public static Function Count(IValueableExpression argument)
		{
			return new CountFunction(argument);
		}

		/// <summary>
		/// The SQL text goes into a NativeSqlExpression as given.
		/// </summary>
		public static NativeSqlExpression NativeSql(string sql)
		{
			return new NativeSqlExpression(sql);
		}
	}
}
