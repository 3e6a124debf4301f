/*
 * Wraps a piece of native SQL that refers to business-object properties and hands the text to the
 * NativeSqlExpression base. Both BuildExpression and ToString return exactly what the base
 * produces, so this type renders the same way as NativeSqlExpression.
 */
using norteNia.Core.Config.Constants;
using norteNia.DAL.Adapters;
using norteNia.DAL.Constants;
using norteNia.DAL.MetaData;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// A sql expression which manipulates properties of business objects,
    /// such as p.Name + '  -  ' + UPPER(p.Category.Name)
    /// </summary>
    public class PropertySqlExpression : NativeSqlExpression
    {
        /// <summary>
        /// Lists the bracket, comma, comparison and arithmetic operator tokens, read from
        /// Config&lt;SqlConstants&gt;.Current when each instance is created, so it holds the
        /// configuration that is current at construction.
        /// </summary>
        private string[] separators = new[] { Config<SqlConstants>.Current.LeftSquareBracket, 
												       Config<SqlConstants>.Current.RightSquareBracket, 
												       Config<SqlConstants>.Current.Coma, 
												       Config<SqlConstants>.Current.EqualityOperator, 
												       Config<SqlConstants>.Current.NonEualityOperator, 
												       Config<SqlConstants>.Current.LessThenOperator, 
												       Config<SqlConstants>.Current.LessThenOrEqualsOperator, 
												       Config<SqlConstants>.Current.GreatThenOperator, 
												       Config<SqlConstants>.Current.GreatThenOrEqualsOperator, 
												       Config<SqlConstants>.Current.AddOperator, 
												       Config<SqlConstants>.Current.SubstractOperator, 
												       Config<SqlConstants>.Current.MultiplyOperator, 
												       Config<SqlConstants>.Current.DivideOperator };

        /// <summary>
        /// The SQL text goes to the base constructor as given, and nothing in this class parses or
        /// checks it.
        /// </summary>
        public PropertySqlExpression(string sql)
            : base(sql)
        {
        }

        /// <summary>
        /// Builds sql expression.
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="mapping"></param>
        /// <returns></returns>
        public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            return base.BuildExpression(adapter, mapping);
        }


        /// <summary>
        /// Gets string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return base.ToString();
        }
    }
}
