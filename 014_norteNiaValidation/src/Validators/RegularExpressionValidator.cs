using System;
using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;
using norteNia.Core.Validation.Regex;

namespace norteNia.Validation.Validators
{
    /// <summary>
    ///     Asserts that a non-empty text matches <see cref="Pattern" />; an empty value is left to
    ///     <see cref="RequiredValidator" />.
    /// </summary>
    [Serializable]
    public class RegularExpressionValidator : Validator
    {
        public string Pattern { get; set; }

        /// <summary>
        /// For XML configuration (SettingsValidationConfig).
        /// </summary>
        public RegularExpressionValidator()
        {
        }

        public RegularExpressionValidator(string pattern)
        {
            Pattern = pattern;
        }

        /// <summary>
        /// Takes the pattern configured for the key, as the attribute does.
        /// </summary>
        public RegularExpressionValidator(RegexTemplates regexKey)
            : this(Config<RegexValidationConfig>.Current.GetRegexTemplate(regexKey))
        {
        }

        protected override bool IsValid(object value, object objectToValidate)
        {
            return value == null || value.ToString().IsStringEmpty() || Pattern.IsStringEmpty()
                   || System.Text.RegularExpressions.Regex.IsMatch(value.ToString(), Pattern);
        }

        public override string DefaultErrorMessageTemplate
        {
            get { return Messages.RegularExpressionValidatorMessageTemplate; }
        }
    }
}
