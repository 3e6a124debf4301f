using System;
using System.Text.RegularExpressions;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;

using norteNia.Core.Logging;

namespace norteNia.DAL.Queries.Expressions
{
    /// <summary>
    /// The LIKE operator is used in a WHERE clause to determine whether a certain string
    /// matches a certain pattern using wildcards.
    /// </summary>
    public class LikeExpression : CompareExpression
    {
        private readonly string mask;
        /// <summary>
        /// Matches the LIKE tokens %, [%] and _ so each can be translated to a regex fragment.
        /// </summary>
        private readonly Regex replacingRegex = new Regex(@"(%|\[%]|_)");
        private readonly Regex checkingRegex;

        /// <summary>
        /// Gets the mask.
        /// </summary>
        /// <value>The mask.</value>
        public string Mask
        {
            get { return mask; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LikeExpression"/> class.
        /// </summary>
        /// <param name="leftExpression">The left expression.</param>
        /// <param name="mask">The mask.</param>
        public LikeExpression(IValueableExpression leftExpression, string mask) :
            base(leftExpression, Value(mask), Config<SqlConstants>.Current.LikeOperator)
        {
            this.mask = mask;
            // The mask is regex-escaped first, then LIKE wildcards are translated, and the result
            // is anchored and case-insensitive; for example "ab_%" becomes ^ab..*$.
            checkingRegex = 
                new Regex(string.Format("^{0}$", replacingRegex.Replace(Regex.Escape(mask), ReplaceLikeTemplate)),
                          RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Replaces the like template.
        /// </summary>
        /// <param name="likeMatch">The like match.</param>
        /// <returns></returns>
        public string ReplaceLikeTemplate(Match likeMatch)
        {
            // Depends on the configured Underline and Percent strings equalling the matched
            // tokens; any other match, such as [%], is kept as written.
            if (Config<SqlConstants>.Current.Underline.Equals(likeMatch.Value))
            {
                return ".";
            }

            if (Config<SqlConstants>.Current.Percent.Equals(likeMatch.Value))
            {
                return ".*";
            }
            return likeMatch.Value;
        }

        /// <summary>
        /// Builds the expression.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="mapping">The mapping.</param>
        /// <returns></returns>
        public override string BuildExpression(ISqlAdapter adapter, IPropertyMapping mapping)
        {
            string result = null;
            // When encryption is on this returns null, which makes an enclosing OrExpression drop
            // out entirely, so filtering must happen through CheckItem.
            if (!EncryptionUtility.Current.IsEncrypted)
            {
                result = base.BuildExpression(adapter, mapping);
            }
            return result;
        }

        /// <summary>
        /// Checks if item meet the criteria.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public override bool CheckItem(IBusinessObject item)
        {
            object val = LeftExpression.GetValue(item);

            if (val != null)
            {
                String valString = val.ToString();
                // Null or empty values never match, even a mask of "%".
                if (!string.IsNullOrEmpty(valString))
                {
                    return checkingRegex.Match(valString).Success;
                }
            }

            return false;
        }
    }
}
