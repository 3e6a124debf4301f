/*
 * Turns .NET values into the text forms the DAL writes into SQL, taking keyword and symbol strings
 * from the SQL constants configuration reached through db.Current. Value formatting overrides the
 * default provider for enums, dates and booleans. The escape helpers run string replacement rules
 * over literal text, and the condition builders wrap a column name in nested SQL function calls.
 */
using System;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using norteNia.DAL.Constants;
using System.Collections.Generic;
using db = norteNia.Core.Config.Constants.Config<norteNia.DAL.Constants.SqlConstants>;

namespace norteNia.DAL.Common
{
    public class DataBaseFormatProvider : DefaultFormatProvider, IDbFormatProvider
    {
        private static readonly object syncRoot = new object();

        private static readonly DataBaseFormatProvider current = new DataBaseFormatProvider();


        /// <summary>
        /// Returns the single instance created when the class is initialized; the lock guards only
        /// the read of that reference.
        /// </summary>
        public static DataBaseFormatProvider Current
        {
            get
            {
                lock (syncRoot)
                {
                    return current;
                }
            }
        }

        public override string FormatObject(object value)
        {
            string result = string.Empty;
            if (value != null)
            {
                Type type = value.GetType();
                // Enums are written as their underlying integer, so a member whose value is 3
                // becomes "3"; every other non-null type goes to the default provider, and null
                // gives an empty string.
                if (type.IsEnum)
                {
                    result = (Convert.ToInt32(value)).ToString();
                }
                else result = base.FormatObject(value);
            }
            return result;
        }

        /// <summary>
        /// Dates use the full date-time form, so a value at midnight still carries a "00:00:00"
        /// time part.
        /// </summary>
        public override string FormatDate(DateTime? value)
        {
            return FormatDateTime(value);
        }

        public override string FormatDateTime(DateTime? value)
        {
            return value.Value.ToString("yyyy-MM-dd HH:mm:ss");
        }

        

        public override string FormatBool(bool? value)
        {
            return !value.Value ? db.Current.False : db.Current.True;
        }

        public virtual string Escape(string inputString, IDictionary<string, string> escapeRule)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return string.Empty;
            }
            // Rules run one after another in the dictionary's enumeration order, each on the
            // output of the previous one, so text produced by one replacement can be rewritten by
            // a later rule.
            foreach (KeyValuePair<string, string> rule in escapeRule)
            {
                inputString = inputString.Replace(rule.Key, rule.Value);
            }
            return inputString;
        }

        public virtual string Escape(string inputString)
        {
            Dictionary<string, string> rule = new Dictionary<string, string>
            {
                { db.Current.Quote, db.Current.EscapedQuote },
            };
            return Escape(inputString, rule);
        }

        public virtual string LikeEscape(string inputString)
        {
            // Uses the same quote rule as Escape, plus rules for the left square bracket,
            // underline and percent constants.
            Dictionary<string, string> rule = new Dictionary<string, string>
             {
                 { db.Current.Quote, db.Current.EscapedQuote },
                 { db.Current.LeftSquareBracket, db.Current.EscapedLeftSquareBraket },
                 { db.Current.Underline, db.Current.EscapedUnderline },
                 { db.Current.Percent, db.Current.EscapedPercent }
             };

            return Escape(inputString, rule);
        }

        public virtual string CreateEscapedEqualityCondition(string fieldName, string value, Dictionary<string, string> escapeRules)
        {
            // The column is wrapped innermost-first in Lower, then LeftTrim, then RightTrim,
            // giving RightTrim(LeftTrim(Lower(field))) in the configured function names.
            var pattern = "{1}({2}({3}({0})))";
            string result = string.Format(pattern,
                fieldName,
                db.Current.RightTrim,
                db.Current.LeftTrim,
                db.Current.Lower);

            foreach (KeyValuePair<string, string> escapeRule in escapeRules)
            {
                // Each rule wraps the whole expression built so far, so rules k1→v1 then k2→v2
                // yield Replace(Replace(expr,'k1','v1'),'k2','v2'); keys and values are placed
                // between single quotes as given.
                string escapePattern = "{3}({0},'{1}','{2}')";
                result = string.Format(escapePattern,
                    result,
                    escapeRule.Key,
                    escapeRule.Value,
                    db.Current.Replace);
            }
            return result;
        }

        public virtual string CreateUrlEscapedEqualityCondition(string fieldName, string value)
        {
            Dictionary<string, string> escapeRule = new Dictionary<string, string>

             {
                 {db.Current.Space, db.Current.Dash},
                 {db.Current.And, db.Current.AndEscaped}
             };

            return CreateEscapedEqualityCondition(fieldName, value, escapeRule);
        }


    }
}
