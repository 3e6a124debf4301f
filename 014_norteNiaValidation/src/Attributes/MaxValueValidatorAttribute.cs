/*
 * Declares an upper bound on a property's value and hands it to a MaxValueValidator as an
 * IComparable. Several constructors accept the numeric types that attribute syntax allows.
 */
using System;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    public class MaxValueValidatorAttribute : ValidatorAttribute
    {
        public IComparable MaxValue { get; set; }

        protected override Validator CreateValidator()
        {
            return new MaxValueValidator(MaxValue);
        }

        public MaxValueValidatorAttribute(IComparable maxValue)
        {
            MaxValue = maxValue;
        }

        /// <summary>
        /// The int, float and double overloads box the constant. The bound therefore keeps its
        /// numeric type: 10 stays Int32, while 10.0 is Double.
        /// </summary>
        public MaxValueValidatorAttribute(int maxValue)
            : this((IComparable) maxValue)
        {
        }

        public MaxValueValidatorAttribute(float maxValue)
            : this((IComparable) maxValue)
        {
        }

        public MaxValueValidatorAttribute(double maxValue)
            : this((IComparable) maxValue)
        {
        }

        public MaxValueValidatorAttribute(decimal maxValue)
            : this((IComparable) maxValue)
        {
        }

        /// <summary>
        /// The bool is never read; it only selects this overload. The overload converts the double
        /// to decimal, so 9.99 becomes 9.99m, which a decimal constant could not supply directly in
        /// attribute syntax.
        /// </summary>
        public MaxValueValidatorAttribute(double maxValue, bool isDecimal)
            : this((decimal) maxValue)
        {
        }
    }
}
