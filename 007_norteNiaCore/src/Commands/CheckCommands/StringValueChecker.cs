/*
 * Value checker for strings. The text is taken as it is and parsing always succeeds, so only a
 * missing entry (null text) fails, through ValueChecker's null test.
 */
using norteNia.Core.Format;

namespace norteNia.Core.Commands.CheckCommands
{
    public class StringValueChecker : ValueChecker<string>
    {
        public StringValueChecker(string key, string name, string expectedValue, IObjectFormatter formatProvider)
            : base(key, name, expectedValue, formatProvider)
        {
        }

        protected override bool TryParseValue(string stringValue, ref string result)
        {
            result = stringValue;
            return true;
        }
    }
}
