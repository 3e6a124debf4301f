/*
 * Declares a minimum string length rule on a property and passes MinLength to a
 * StringMinLengthValidator. When the named argument is omitted, the length is 0.
 */
using System;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class StringMinLengthValidatorAttribute : ValidatorAttribute
    {
        private int minLength;

        /// <summary>
        ///     The minimum string length to use.
        /// </summary>
        public int MinLength
        {
            get { return minLength; }
            set { minLength = value; }
        }

        #region Overrides of ValidatorAttribute

        /// <summary>
        /// The value is read when the validator is built, so later changes to the attribute do not
        /// reach the validator.
        /// </summary>
        protected override Validator CreateValidator()
        {
            return new StringMinLengthValidator(MinLength);
        }

        #endregion
    }
}
