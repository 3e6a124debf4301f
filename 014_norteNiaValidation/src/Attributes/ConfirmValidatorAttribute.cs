/*
 * Declares a confirm rule on a property and carries either a fixed value or the name of another
 * property into the ConfirmValidator it creates.
 */
using System;
using norteNia.Core.Extension;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ConfirmValidatorAttribute : ValidatorAttribute
    {
        private object valueToCompare;

        /// <summary>
        /// Starts as an empty string rather than null, so the validator gets a non-null name unless
        /// the setter assigns null.
        /// </summary>
        private string propertyToCompare = String.Empty;

        public object ValueToCompare
        {
            get { return valueToCompare; }
            set { valueToCompare = value; }
        }

        public string PropertyToCompare
        {
            get { return propertyToCompare ; }
            set { propertyToCompare = value ; }
        }

        #region Overrides of ValidatorAttribute

        /// <summary>
        /// Reached through ValidatorAttribute.InitializeValidator, which then sets RuleSet and any
        /// custom message on the result.
        /// </summary>
        protected override Validator CreateValidator()
        {
            return new ConfirmValidator(ValueToCompare, PropertyToCompare);
        }

        #endregion
    }
}
