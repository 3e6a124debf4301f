using System;
using norteNia.Core.Extension;

namespace norteNia.Validation.Validators
{
    /// <summary>
    ///     Asserts that a non-empty text is at least <see cref="MinLength" /> symbols long; an empty
    ///     value is left to <see cref="RequiredValidator" />.
    /// </summary>
    [Serializable]
    public class StringMinLengthValidator : Validator
    {
        public int MinLength { get; set; }

        public StringMinLengthValidator(int minLength)
        {
            MinLength = minLength;
        }

        protected override bool IsValid(object value, object objectToValidate)
        {
            return value == null || value.ToString().IsStringEmpty() || value.ToString().Length >= MinLength;
        }

        public override string DefaultErrorMessageTemplate
        {
            get { return Messages.StringMinValueValidatorMessageTemplate; }
        }

        public override string GetErrorMessage(object value, object objectToValidate)
        {
            return GetErrorMessage(value, objectToValidate, MinLength);
        }
    }
}
