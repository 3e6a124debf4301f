/*
 * Equality criterion. SQL renders a missing or null right side as an is-null test, and CheckItem
 * compares the two evaluated values with Equals.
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
	public class EqExpression : CompareExpression
	{
		public EqExpression(IValueableExpression leftExpression, IValueableExpression rightExpression)
			: base(leftExpression, rightExpression, Config<SqlConstants>.Current.EqualityOperator)
		{
		}


		public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
		{
			if (RightExpression == null)
				return string.Format("({0} {1} {2})", LeftExpression.BuildExpression(adapter, mapping), Config<SqlConstants>.Current.IsOperator, Config<SqlConstants>.Current.NullValue);
			
			// Besides the base class's IsNull check, a Value whose InnerValue is null also becomes
			// an is-null test.
			Value val = RightExpression as Value;
			if (val != null && val.InnerValue == null)
				return string.Format("({0} {1} {2})", LeftExpression.BuildExpression(adapter, mapping), Config<SqlConstants>.Current.IsOperator, Config<SqlConstants>.Current.NullValue);

			return base.BuildExpression(adapter, mapping);
		}

		public override bool CheckItem(IBusinessObject item)
		{
			object value = LeftExpression.GetValue(item);
			object checkValue = null;
			if (RightExpression != null)
				checkValue = RightExpression.GetValue(item);

			// Equals on boxed values also compares types, so an int 5 and a long 5 are not equal
			// here.
			if (value != null)
				return value.Equals(checkValue);

			// Two nulls count as equal, matching the is-null SQL. A null left with a non-null
			// right relies on the right value's Equals(null).
			return checkValue == null || checkValue.Equals(value);
		}
	}
}
