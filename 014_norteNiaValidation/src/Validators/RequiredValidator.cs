using System;
using norteNia.Core.Extension;

namespace norteNia.Validation.Validators 
{
    /// <summary>
    ///     The class representing the Required validator rule.
    ///     Asserts if the property is not null nor non-whitespace string.
    /// </summary>
    [Serializable]
    public class RequiredValidator : Validator
    {
        protected override bool IsValid(object value, object objectToValidate)
        {
            // Null, empty and whitespace-only text all fail, for example "   " trims to empty;
            // non-strings are judged by their ToString output.
            return value != null && !value.ToString().IsStringEmpty() && value.ToString().Trim().IsStringNotEmpty();
        }
        
        public override string DefaultErrorMessageTemplate
        {
            get { return Messages.RequiredValidatorMessageTemplate; }
        }

        public override string GetErrorMessage(object value, object objectToValidate)
        {
            // Passes the article for the display name as {5}, matching the default "Please enter
            // {5} {3}." template.
            return GetErrorMessage(value, objectToValidate, DisplayName.Article());
        }
    }
}
