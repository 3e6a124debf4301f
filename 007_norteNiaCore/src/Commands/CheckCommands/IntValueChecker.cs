/*
 * Value checker for integers. The formatter's ParseInt turns the text into a value. A null from it
 * counts as a failed parse, which ValueChecker reports with "null" as the actual value.
 */
using norteNia.Core.Format;

namespace norteNia.Core.Commands.CheckCommands
{
    public class IntValueChecker : ValueChecker<int>
    {
        public IntValueChecker(string key, string name, int expectedValue, IObjectFormatter formatProvider)
            : base(key, name, expectedValue, formatProvider)
        {
        }

        protected override bool TryParseValue(string stringValue, ref int result)
        {
            var value = FormatProvider.ParseInt(stringValue);

            if (value != null)
            {
                result = (int) value;
                return true;
            }

            return false;
        }
    }
}
