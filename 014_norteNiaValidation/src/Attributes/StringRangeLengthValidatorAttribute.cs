/*
 * Declares a string length range on a property and passes MinLength and MaxLength to a
 * StringRangeLengthValidator. Either bound that is not given as a named argument stays 0.
 */
using System;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class StringRangeLengthValidatorAttribute : ValidatorAttribute
    {
        /// <summary>
        /// For example, [StringRangeLengthValidator(MaxLength = 50)] yields the range 0 to 50.
        /// </summary>
        private int minLength ;
        private int maxLength;

        /// <summary>
        ///     The minimum string length to use.
        /// </summary>
        public int MinLength
        {
            get { return minLength; }
            set { minLength = value; }
        }

        /// <summary>
        ///     The maximum string length to use.
        /// </summary>
        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        #region Overrides of ValidatorAttribute

        /// <summary>
        /// Both values are read at build time and passed without any ordering check.
        /// </summary>
        protected override Validator CreateValidator()
        {
            return new StringRangeLengthValidator(MinLength, MaxLength);
        }

        #endregion
    }
}
