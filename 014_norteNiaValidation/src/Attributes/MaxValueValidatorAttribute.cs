using System;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    public class MaxValueValidatorAttribute : ValidatorAttribute
    {
        public IComparable MaxValue { get; set; }

        /// <summary>
        /// Constructor overloads exist because attribute arguments must be constants, and
        /// IComparable alone cannot be written in an attribute usage.
        /// </summary>
        protected override Validator CreateValidator()
        {
            return new MaxValueValidator(MaxValue);
        }

        public MaxValueValidatorAttribute(IComparable maxValue)
        {
            MaxValue = maxValue;
        }

        public MaxValueValidatorAttribute(int minValue)
            : this((IComparable) minValue)
        {
        }

        public MaxValueValidatorAttribute(float minValue)
            : this((IComparable) minValue)
        {
        }

        public MaxValueValidatorAttribute(double minValue)
            : this((IComparable) minValue)
        {
        }

        public MaxValueValidatorAttribute(decimal minValue)
            : this((IComparable) minValue)
        {
        }

        /// <summary>
        /// Decimal cannot be an attribute argument, so a double is converted; the bool only selects
        /// this overload.
        /// </summary>
        public MaxValueValidatorAttribute(double minValue, bool isDecimal)
            : this((decimal) minValue)
        {
        }
    }
}
