/*
 * Checks that a value lies between two bounds, both included, by converting its trimmed text to
 * each bound's type through ComparableValue.
 */
using System;

namespace norteNia.Validation.Validators
{
    /// <summary>
    ///     Asserts that the value is from <see cref="MinValue" /> to <see cref="MaxValue" />; an empty
    ///     value passes.
    /// </summary>
    [Serializable]
    public class RangeValueValidator : Validator
    {
        public IComparable MinValue { get; set; }

        public IComparable MaxValue { get; set; }

        public RangeValueValidator(IComparable minValue, IComparable maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        protected override bool IsValid(object value, object objectToValidate)
        {
            // Compare returns null when the text does not convert, and a null compared with 0 is
            // false, so such input fails. Example: min 1, max 10: "10" gives 0 against max and
            // passes, "abc" fails.
            return ComparableValue.IsEmpty(value)
                   || (ComparableValue.Compare(value, MinValue) >= 0 && ComparableValue.Compare(value, MaxValue) <= 0);
        }

        public override string DefaultErrorMessageTemplate
        {
            get { return Messages.RangeValueValidatorMassageTemplate; }
        }

        public override string GetErrorMessage(object value, object objectToValidate)
        {
            return GetErrorMessage(value, objectToValidate, MinValue, MaxValue);
        }
    }
}
