using System;
using System.Text;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// Function Expression.
    /// </summary>
    public class FunctionColumn : IColumn, IEquatable<FunctionColumn>
    {
        private readonly string functionName;
        private readonly IValueableExpression expression;
        private readonly string alias;
        
        /// <summary>
        /// Gets the name of the function.
        /// </summary>
        /// <value>The name of the function.</value>
        public string FunctionName
        {
            get { return functionName; }
        }

        /// <summary>
        /// Gets the expression.
        /// </summary>
        /// <value>The expression.</value>
        public IValueableExpression Expression
        {
            get { return expression; }
        }

        /// <summary>
        /// Gets the alias.
        /// </summary>
        /// <value>The alias.</value>
        public string Alias
        {
            get { return alias; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionColumn"/> class.
        /// </summary>
        /// <param name="functionName">Name of the function.</param>
        public FunctionColumn(string functionName)
        {
            this.functionName = functionName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionColumn"/> class.
        /// </summary>
        /// <param name="functionName">Name of the function.</param>
        /// <param name="alias">The alias.</param>
        public FunctionColumn(string functionName, string alias)
        {
            this.functionName = functionName;
            this.alias = alias;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionColumn"/> class.
        /// </summary>
        /// <param name="functionName">Name of the function.</param>
        /// <param name="expression">The expression.</param>
        public FunctionColumn(string functionName, IValueableExpression expression)
        {
            this.functionName = functionName;
            this.expression = expression;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionColumn"/> class.
        /// </summary>
        /// <param name="functionName">Name of the function.</param>
        /// <param name="expression">The expression.</param>
        /// <param name="alias">The alias.</param>
        public FunctionColumn(string functionName, IValueableExpression expression, string alias)
        {
            this.functionName = functionName;
            this.expression = expression;
            this.alias = alias;
        }

        /// <summary>
        /// Builds the sql.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="mapping">The mapping.</param>
        /// <returns></returns>
        public string BuildSql(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            // Output shape is the function name, brackets around the optional argument, then an
            // optional alias, for example "COUNT(x) AS total" when the config constants hold those
            // tokens.
            StringBuilder result = new StringBuilder(
                functionName + Config<SqlConstants>.Current.OpenBracket);

            // Without an expression the brackets stay empty, as in "NOW()".
            if (expression != null)
            {
                result.Append(expression.BuildExpression(adapter, mapping));
            }

            result.AppendFormat(Config<SqlConstants>.Current.CloseBracket);

            // An empty or null alias leaves the column unaliased.
            if (!string.IsNullOrEmpty(alias))
            {
                result.AppendFormat(" {0} {1}", Config<SqlConstants>.Current.As, Alias);
            }

            return result.ToString();
        }


        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public virtual object GetValue(IBusinessObject item)
        {
            // A bare function name cannot be evaluated in memory, so subclasses that stand for a
            // concrete function must override this.
            throw new CustomException("FunctionExpression can not be used if database encryption used. If you need to use it, please create inheritor that will represent concrete sql function and override this logic.");
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="obj">An object to compare with this object.</param>
        public bool Equals(FunctionColumn obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The alias takes no part in equality, so two columns differing only by alias are
            // equal and collide in a set.
            return Equals(obj.functionName, functionName) && Equals(obj.expression, expression);
        }

        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Exact type match, so a subclass instance is never equal to a plain FunctionColumn
            // even with the same fields.
            if (obj.GetType() != typeof(FunctionColumn))
            {
                return false;
            }

            return Equals((FunctionColumn)obj);
        }

        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // Uses the same fields as Equals, leaving the alias out, so equal columns always hash
            // alike.
            return ((functionName != null ? functionName.GetHashCode() : 0) * 397) ^ (expression != null ? expression.GetHashCode() : 0);
        }
    }
}
