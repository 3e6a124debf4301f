/*
 * Holds SQL keywords, operators, escape sequences and function names as public string fields with
 * default values. These are loaded through Config<SqlConstants> with an XML config provider, so
 * the defaults can be replaced.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.DAL.Constants
{
    /// <summary>
    /// String constants of the SQL statements.
    /// </summary>
    /// <remarks>
    /// Can be overriden using Config/DAL/SqlConstants.xml.
    /// Here you can find all custom SQL keywords and statement constants.
    /// </remarks>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/DAL/SqlConstants.xml")]
    public class SqlConstants : Config<SqlConstants>
    {
        #region Public string constants
        public String AscendingOrder = "asc";
        public String DescendingOrder = "desc";
        public String AddOperator = "+";
        public String SubstractOperator = "-";
        public String MultiplyOperator = "*";
        public String DivideOperator = "/";
        public String EqualityOperator = "=";
        public String NonEualityOperator = "<>";
        public String LessThenOperator = "<";
        public String LessThenOrEqualsOperator = "<=";
        public String GreatThenOperator = ">";
        public String GreatThenOrEqualsOperator = ">=";
        public String AndOperator = "and";
        public String OrOperator = "or";
        public String BetweenOperator = "between";
        public String LikeOperator = "like";
        public String InOperator = "in";
        public String NotInOperator = "not in";
        public String NotOperator = "not";
        public String IsOperator = "is";
        /// <summary>
        /// Inside a T-SQL string literal a single quote is written twice, so a value such as O'Neil
        /// becomes O''Neil.
        /// </summary>
        public String Quote = "'";
        public String EscapedQuote = "''";
        /// <summary>
        /// In a LIKE pattern, wrapping a character in square brackets makes it literal, which is
        /// how the escaped forms of the left bracket, percent and underscore below are built; a
        /// right bracket needs no escaping there.
        /// </summary>
        public String LeftSquareBracket = "[";
        public String RightSquareBracket = "]";
        public String EscapedLeftSquareBraket = "[[]";
        public String Percent = "%";
        public String EscapedPercent = "[%]";
        public String Underline = "_";
        public String EscapedUnderline = "[_]";
        public String And = "&";
        public String AndEscaped = "and";
        /// <summary>
        /// XmlIgnore makes XmlSerializer skip this field, so it is neither written to nor read from
        /// XML that the serializer handles.
        /// </summary>
        [XmlIgnore]
        public String Space = " ";
        public String Dash = "-";
        public String Coma = ",";
        public String NullValue = "null";
        public String OpenBracket = "(";
        public String CloseBracket = ")";
        /// <summary>
        /// A composite format string: string.Format with "abc" gives "%abc%", which under LIKE
        /// matches any value containing abc.
        /// </summary>
        public String LikeTemplate = "%{0}%";
        /// <summary>
        /// Boolean values are written as 1 and 0, matching SQL Server bit columns.
        /// </summary>
        public String True = "1";
        public String False = "0";
        public String LeftTrim = "ltrim";
        public String RightTrim = "rtrim";
        public String Lower = "lower";
        public String Replace = "replace";
        public String Sum = "sum"; 
        public String Max = "max";
        public String Count = "count";
        public String Average = "avg";
        public String Substring = "substring";
        public String NewId = "newid()";
        /// <summary>
        /// The names carry their schema prefix, which SQL Server requires when calling scalar
        /// user-defined functions.
        /// </summary>
        public String PrepareUrl = "core.PrepareUrl";
        public String IsValidUrl = "core.IsValidUrl";
        public String Select = "select";
        public String Top = "top";
        public String As = "as";
        public String AllColumns = "*";
        public String From = "from";
        public String Where = "where";
        public String OrderBy = "order by";
        public String Having = "having";
        public String GroupBy = "group by";
        public String Distinct = "distinct";
        public String Delete = "delete";
        public String Insert = "insert";
        public String Into = "into";
        public String Values = "values";
        public String Update = "update";
        public String Set = "set";
        public String InnerJoin = "inner join";
        public String LeftJoin = "left join";
        public String RightJoin = "right join";
        public String Exists = "exists";
        public String NotExists = "not exists";
        /// <summary>
        /// The T-SQL short form of EXECUTE, used to run a stored procedure by name.
        /// </summary>
        public String Execute = "exec"; 
        #endregion
    }
}
