/*
 * Checks that a value's text length lies in an inclusive range from MinLength to MaxLength. A null
 * value passes, and so does text that IsStringEmpty reports as empty. A failure is reported
 * through the range message template, with both bounds passed to the base error formatter.
 */
using System;
using norteNia.Core.Extension;

namespace norteNia.Validation.Validators
{
    /// <summary>
    ///     Asserts that a non-empty text is from <see cref="MinLength" /> to <see cref="MaxLength" />
    ///     symbols long; an empty value is left to <see cref="RequiredValidator" />.
    /// </summary>
    [Serializable]
    public class StringRangeLengthValidator : Validator
    {
        public int MinLength { get; set; }

        public int MaxLength { get; set; }

        public StringRangeLengthValidator(int minLength, int maxLength)
        {
            MinLength = minLength;
            MaxLength = maxLength;
        }

        protected override bool IsValid(object value, object objectToValidate)
        {
            if (value == null || value.ToString().IsStringEmpty())
            {
                return true;
            }
            int length = value.ToString().Length;
            // Both bounds are inclusive: with 2 and 5, "ab" and "abcde" pass, while "a" and
            // "abcdef" fail. If MinLength is greater than MaxLength, no non-empty text passes.
            return length >= MinLength && length <= MaxLength;
        }

        public override string DefaultErrorMessageTemplate
        {
            get { return Messages.StringRangeValidatorMessageTemplate; }
        }

        public override string GetErrorMessage(object value, object objectToValidate)
        {
            return GetErrorMessage(value, objectToValidate, MinLength, MaxLength);
        }
    }
}
