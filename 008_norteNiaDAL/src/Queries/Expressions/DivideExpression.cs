/*
 * Divides two value nodes. SQL comes from BinaryValueableExpression with the configured divide
 * operator. GetValue evaluates both sides for one object and parses their text as int, then
 * decimal, then double.
 */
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
	public class DivideExpression : BinaryValueableExpression
	{
		public DivideExpression(IValueableExpression leftExpression, IValueableExpression rightExpression)
			: base(leftExpression, rightExpression, Config<SqlConstants>.Current.DivideOperator)
		{
		}


		public override object GetValue(IBusinessObject item)
		{
			object left = LeftExpression.GetValue(item);
			object right = RightExpression.GetValue(item);

			if (left == null || right == null)
				return null;

			string leftString = left.ToString();
			string rightString = right.ToString();

			if (string.IsNullOrEmpty(leftString) || string.IsNullOrEmpty(rightString))
				return null;

			int leftInt, rightInt;
			// Two ints divide as integers, so "7" and "2" give 3, not 3.5. A zero int or decimal
			// divisor throws DivideByZeroException, while the double step gives infinity or NaN.
			if (int.TryParse(leftString, out leftInt) && int.TryParse(rightString, out rightInt))
				return leftInt / rightInt;

			decimal leftDecimal, rightDecimal;
			if (decimal.TryParse(leftString, out leftDecimal) && decimal.TryParse(rightString, out rightDecimal))
				return leftDecimal / rightDecimal;

			double leftDouble, rightDouble;
			if (double.TryParse(leftString, out leftDouble) && double.TryParse(rightString, out rightDouble))
				return leftDouble / rightDouble;

			// Text that parses as no number gives null here, unlike AddExpression, which joins the
			// strings.
			return null;
		}
	}
}
