using System;

namespace norteNia.Validation.Validators
{
    /// <summary>
    ///     Asserts that the text of the value is not longer than <see cref="MaxLength" />; null passes.
    /// </summary>
    [Serializable]
    public class StringMaxLengthValidator : Validator
    {
        public int MaxLength { get; set; }

        /// <summary>
        /// For XML configuration (SettingsValidationConfig).
        /// </summary>
        public StringMaxLengthValidator()
        {
        }

        public StringMaxLengthValidator(int maxLength)
        {
            MaxLength = maxLength;
        }

        protected override bool IsValid(object value, object objectToValidate)
        {
            return value == null || value.ToString().Length <= MaxLength;
        }

        public override string DefaultErrorMessageTemplate
        {
            get { return Messages.StringMaxValueValidatorMessageTemplate; }
        }

        public override string GetErrorMessage(object value, object objectToValidate)
        {
            return GetErrorMessage(value, objectToValidate, MaxLength);
        }
    }
}
