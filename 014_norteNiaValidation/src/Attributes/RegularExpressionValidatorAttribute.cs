using System;
using norteNia.Core.Config.Constants;
using norteNia.Core.Validation.Regex;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    /// <summary>
    ///     The attribute that represents the regular expression validator rule.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class RegularExpressionValidatorAttribute : ValidatorAttribute
    {
        /// <summary>
        ///     The regular expression validation pattern.
        /// </summary>
        public RegexTemplates RegexKey { get; set; }

        #region Overrides of ValidatorAttribute

        protected override Validator CreateValidator()
        {
            // The pattern is resolved from configuration when the validator is built, not when the
            // attribute is declared.
            string pattern = Config<RegexValidationConfig>.Current.GetRegexTemplate(RegexKey);
            return new RegularExpressionValidator(pattern);
        }

        #endregion
    }
}
