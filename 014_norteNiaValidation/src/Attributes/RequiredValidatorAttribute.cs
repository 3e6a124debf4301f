using System;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    /// <summary>
    ///     The attribute that represents the required validator rule.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class RequiredValidatorAttribute : ValidatorAttribute
    {
        #region Overrides of ValidatorAttribute

        protected override Validator CreateValidator()
        {
            // No arguments needed; the rule set and template are applied by InitializeValidator.
            return new RequiredValidator();
        }

        #endregion
    }
}
