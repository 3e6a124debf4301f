using System;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    /// <summary>
    ///     The attribute that represents the length validator rule.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class StringMaxLengthValidatorAttribute : ValidatorAttribute
    {
        /// <summary>
        /// Defaults to 0 when the named argument is omitted.
        /// </summary>
        private int maxLength;

        /// <summary>
        ///     The maximum string length to use.
        /// </summary>
        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        #region Overrides of ValidatorAttribute

        protected override Validator CreateValidator()
        {
            return new StringMaxLengthValidator(MaxLength);
        }

        #endregion
    }
}
