/*
 * Generic SQL function call node. It renders name(arg1,arg2,...) for SQL and the same shape for
 * ToString. It cannot evaluate itself in memory, so GetValue throws unless a subclass overrides
 * it.
 */
using System;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using log4net;
using System.Text;
using norteNia.DAL.MetaData;
using norteNia.Core.Logging;
using norteNia.DAL.Queries.Expressions;
using Wintellect.PowerCollections;
using norteNia.Core.Config.Constants;

namespace norteNia.DAL.Queries.Expressions
{
	public class Function : Expression, IValueableExpression
	{
		/// <summary>
		/// One static empty set is shared by every Function, so columns inside the arguments are
		/// not reported. Anything added to a returned set is seen by all functions.
		/// </summary>
		private static readonly Set<IColumn> requiredColumns = new Set<IColumn>();
		private readonly IValueableExpression[] arguments;
		private readonly string functionName;

		public IValueableExpression[] Arguments
		{
			get { return arguments; }
		}


		public virtual string FunctionName
		{
			get { return functionName; }
		}


		/// <summary>
		/// Never null, so a comparison against a function is never turned into an is-null test.
		/// </summary>
		public bool IsNull
		{
			get { return false; }
		}


		public virtual object GetValue(IBusinessObject item)
		{
			throw new CustomException("FunctionExpression can not evaluate its value and can not be used if used database encryption.  If you need to use it, please create inheritor that will represent concrete sql function and override this logic.");
		}

		public Function(string functionName, params IValueableExpression[] arguments)
		{
			this.arguments = arguments;
			this.functionName = functionName;
		}
		

		public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
		{
			StringBuilder builder = new StringBuilder(string.Format("{0}(", functionName));
			int i = 0;
			foreach (IValueableExpression expression in arguments)
			{
				// A comma follows every argument but the last: Function("F", a, b) renders as
				// "F(a,b)", and no arguments give "F()".
				if (i != arguments.Length - 1)
					builder.AppendFormat("{0},", expression.BuildExpression(adapter, mapping));
				else
					builder.Append(expression.BuildExpression(adapter, mapping));
				i++;
			}

			builder.Append(")");

			return builder.ToString();
		}


		public override Set<IColumn> GetRequiredColumns()
		{
			return requiredColumns;
		}


		public override String ToString()
		{
			StringBuilder builder = new StringBuilder(string.Format("{0}(", functionName));
			int i = 0;
			foreach (IValueableExpression expression in arguments)
			{
				if (i != arguments.Length - 1)
					builder.AppendFormat("{0},", expression);
				else
					builder.Append(expression);
				i++;
			}

			builder.Append(")");

			return builder.ToString();
		}
	}
}
