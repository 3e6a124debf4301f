/*
 * Value checker for decimals. The formatter's ParseDecimal turns the text into a value. A null
 * from it counts as a failed parse, which ValueChecker reports with "null" as the actual value.
 */
using System;
using norteNia.Core.Format;

namespace norteNia.Core.Commands.CheckCommands
{
    public class DecimalValueChecker : ValueChecker<Decimal>
    {
        public DecimalValueChecker(string key, string name, Decimal expectedValue, IObjectFormatter formatProvider)
            : base(key, name, expectedValue, formatProvider)
        {
        }

        protected override bool TryParseValue(string stringValue, ref decimal result)
        {
            var value = FormatProvider.ParseDecimal(stringValue);

            if (value != null)
            {
                result = (Decimal) value;
                return true;
            }

            return false;
        }
    }
}
