/*
 * Orders validator attributes ascending by OrderNumber, so a lower number runs first, for example
 * 1 before 5.
 */
using System.Collections.Generic;

namespace norteNia.Validation.Attributes
{
    public class ValidatorAttributesComparer : Comparer<ValidatorAttribute>
    {
        public override int Compare(ValidatorAttribute x, ValidatorAttribute y)
        {
            // Treats a null on either side as equal to anything.
            if (x == null || y == null)
            {
                return 0;
            }
            return x.OrderNumber - y.OrderNumber;
        }
    }
}
