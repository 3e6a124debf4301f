/*
 * Joins two criteria with the configured and operator for SQL and checks both against an object in
 * memory. A side that renders to empty text is dropped rather than left beside a dangling
 * operator.
 */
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
	public class AndExpression : BooleanExpression
	{
		public AndExpression(ICriterion left, ICriterion right)
			: base(left, right, Config<SqlConstants>.Current.AndOperator)
		{
		}


		public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
		{
			// Both sides are rendered first, right then left. If one is null or empty, the other
			// is returned without outer parentheses, and null comes back when both are.
			string rightString = Right.BuildExpression(adapter, mapping);
			string leftString = Left.BuildExpression(adapter, mapping);

			if (string.IsNullOrEmpty(rightString) && string.IsNullOrEmpty(leftString))
				return null;
			if (string.IsNullOrEmpty(leftString))
				return rightString;
			if (string.IsNullOrEmpty(rightString))
				return leftString;

			return base.BuildExpression(adapter, mapping);
		}



		public override bool CheckItem(IBusinessObject item)
		{
			// Right is not evaluated once left fails.
			if (!Left.CheckItem(item))
				return false;

			return Right.CheckItem(item);
		}
	}
}
