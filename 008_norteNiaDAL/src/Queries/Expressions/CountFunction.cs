/*
 * Renders the configured count function name around one argument, and inherits everything else
 * from Function, including GetValue throwing.
 */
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
	public class CountFunction : Function
	{
		public CountFunction(IValueableExpression argument)
			: base(Config<SqlConstants>.Current.Count, argument)
		{}
	}
}
