/*
 * Adds SQL escaping to object and money formatting: plain escaping or escaping with
 * caller-supplied rule dictionaries, LIKE-pattern escaping, and field-equals-value conditions
 * built from escaped or URL-escaped values.
 */
using System.Collections.Generic;
using norteNia.Core.Format;

namespace norteNia.DAL.Common
{
    public interface IDbFormatProvider : IObjectFormatter, IMoneyFormatter
    {
        string Escape(string inputString, IDictionary<string, string> escapeRule);

        string Escape(string inputString);

        string LikeEscape(string inputString);

        string CreateEscapedEqualityCondition(string fieldName, string value, Dictionary<string, string> escapeRules);

        string CreateUrlEscapedEqualityCondition(string fieldName, string value);
    }
}
