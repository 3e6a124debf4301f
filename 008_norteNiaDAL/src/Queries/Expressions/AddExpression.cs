/*
 * Adds two value nodes. SQL rendering comes from BinaryValueableExpression with the configured add
 * operator. GetValue evaluates both sides against one business object and turns each result into
 * text. It then picks the first numeric type that both texts parse as, and falls back to joining
 * the two strings.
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
	public class AddExpression : BinaryValueableExpression
	{
		public AddExpression(IValueableExpression leftExpression, IValueableExpression rightExpression)
			: base(leftExpression, rightExpression, Config<SqlConstants>.Current.AddOperator)
		{
		}

		public override object GetValue(IBusinessObject item)
		{
			object left = LeftExpression.GetValue(item);
			object right = RightExpression.GetValue(item);

			// A null on either side makes the whole sum null, as SQL arithmetic does with NULL.
			if (left == null || right == null)
				return null;

			// The values are turned into text and parsed back, and both ToString and the TryParse
			// calls below use the current culture.
			string leftString = left.ToString();
			string rightString = right.ToString();

			if (String.IsNullOrEmpty(leftString) || String.IsNullOrEmpty(rightString))
				return null;

			// Tries int, then decimal, then double. For example "2" and "3" give 5, "2.5" and "1"
			// give 3.5m, and an int sum outside the int range falls through to the decimal sum.
			int leftInt, rightInt;
			if (Int32.TryParse(leftString, out leftInt) && Int32.TryParse(rightString, out rightInt)
				&& (long)leftInt + rightInt == leftInt + rightInt)
				return leftInt + rightInt;

			decimal leftDecimal, rightDecimal;
			if (Decimal.TryParse(leftString, out leftDecimal) && Decimal.TryParse(rightString, out rightDecimal))
				return leftDecimal + rightDecimal;

			double leftDouble, rightDouble;
			if (Double.TryParse(leftString, out leftDouble) && Double.TryParse(rightString, out rightDouble))
				return leftDouble + rightDouble;

			// Neither number type fits both strings, so they are joined: "ab" and "c" give "abc",
			// and "1" and "x" give "1x".
			return leftString + rightString;
		}
	}
}
