using System;
using System.Collections.Generic;
using norteNia.Core.Extension;
using norteNia.Core.Validation;
using norteNia.Validation.Configuration;

namespace norteNia.Validation.Validators 
{
    /// <summary>
    ///     The base class for all validators.
    /// </summary>
    [Serializable]
    public abstract class Validator : IExtendedValidator
    {
        /// <summary>
        /// Rule set that every validator and attribute starts in unless one is assigned explicitly.
        /// </summary>
        public const string DefaultRuleSet = "Default";
        private string displayName;
        private string errorMessageTemplate;
        private bool   needParsedObject;
        private string propertyName;
        private string ruleSet = DefaultRuleSet;

        private Type typeToValidate;

        /// <summary>
        ///     The type which owns <see cref="PropertyName" />.
        /// </summary>
        public virtual Type TypeToValidate
        {
            get { return typeToValidate; }
            set { typeToValidate = value; }
        }


        /// <summary>
        ///     The name of validated property
        /// </summary>
        public virtual string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        /// <summary>
        ///     The displayName of property. Used for dynamic error message constructing
        /// </summary>
        /// <example>If displayname is specified it will be used to describe property:
        ///          "Page" title must not be empty
        ///          otherwise "Title" property-name will be used:
        ///          Title must not be empty. 
        /// </example>
        public virtual string DisplayName
        {
            get
            {
                // An empty or unset display name falls back to the property name, so templates
                // always have a label to show.
                if (!displayName.IsStringEmpty())
                {
                    return displayName;
                }
                return PropertyName;
            }
            set { displayName = value; }
        }

        /// <summary>
        ///     Ruleset to which the currrent validator belongs
        ///     Allows for grouping validators by different constraints
        /// </summary>
        /// <example>
        ///     Create: Title is required
        ///     Edit: Title is required
        ///     View: Title is optional
        /// </example>
        public string RuleSet
        {
            get { return ruleSet; }
            set { ruleSet = value; }
        }

        /// <summary>
        /// Indicated whether in appropriate place you need to provide obhectToValidate param (for deserialized entities).
        /// </summary>
        public virtual bool NeedParsedObject
        {
            get { return needParsedObject; }
            set { needParsedObject = value; }
        }

        /// <summary>
        ///     Template messages for different validators
        /// </summary>
        public virtual MessageTemplates Messages
        {
            // Read on every access, so reloaded configuration takes effect without rebuilding
            // validators.
            get { return MessageTemplates.Current; }
        }

        /// <summary>
        ///     Validategs provided value considering additional (in some cases) param - complex object (for instance: entity)
        ///     which owns the specified value or from which the current parameter totally depends on
        /// </summary>
        /// <param name="value">
        ///     Validated value
        /// </param>
        /// <param name="objectToValidate">
        ///     The complex object
        /// </param>
        /// <returns>
        ///     The validation result, holding the error message if the value is invalid
        /// </returns>
        public virtual IValidationResult Validate(object value, object objectToValidate)
        {
            // The message is built only on failure; a valid result carries no error message.
            return (IsValid(value, objectToValidate))
                       ? new ValidationResult(true)
                       : new ValidationResult(false, GetErrorMessage(value, objectToValidate));
        }

        /// <summary>
        /// Receives the raw value and the owning object; implementations decide how null or empty
        /// values are treated.
        /// </summary>
        protected abstract bool IsValid(object value, object objectToValidate);

        /// <summary>
        ///     The base error message of the current validator
        /// </summary>
        public virtual string DefaultErrorMessageTemplate
        {
            get { return Messages.BaseValidatorMessageTemplate; }
        }

        /// <summary>
        ///     The current error message of the current validator
        /// </summary>
        public virtual string ErrorMessageTemplate
        {
            get
            {
                // An empty custom template counts as unset, so the configured default applies.
                if (!errorMessageTemplate.IsStringEmpty())
                {
                    return errorMessageTemplate;
                }
                else
                {
                    return DefaultErrorMessageTemplate;
                }
            }
            set { errorMessageTemplate = value; }
        }

        /// <summary>
        ///     Returns the list of default message params for filling error message template
        /// </summary>
        /// <param name="value">
        ///     Validated propterty's value
        /// </param>
        /// <returns>
        ///     List of parameters
        /// </returns>
        public List<object> GetDefaultErrorMessagesParams(object value, object objectToValidate)
        {
            // The order of these entries defines the placeholder indexes used by every template in
            // MessageTemplates; reordering breaks all messages.
            List<object> result = new List<object>(5);
            result.Add(PreprocessTemplateParam(TypeToValidate));
            result.Add(PreprocessTemplateParam(PropertyName));
            result.Add(PreprocessTemplateParam(value));
            result.Add(PreprocessTemplateParam(DisplayName));
            result.Add(PreprocessTemplateParam(objectToValidate));
            return result;
        }

        /// <summary>
        ///     Returns the error message
        /// </summary>
        /// <param name="value">
        ///     Validated propterty's value
        /// </param>
        /// <returns>
        ///     The error message
        /// </returns>
        public virtual string GetErrorMessage(object value, object objectToValidate)
        {
            // A template referring to an index beyond the five default slots makes String.Format
            // throw a FormatException here.
            return String.Format(ErrorMessageTemplate, GetDefaultErrorMessagesParams(value, objectToValidate).ToArray());
        }

        /// <summary>
        ///     Returns the error message including custom params
        /// </summary>
        /// <param name="value">
        ///     Validated propterty's value
        /// </param>
        /// <returns>
        ///     The error message
        /// </returns>
        protected string GetErrorMessage(object value, object objectToValidate, params object[] customParams)
        {
            List<object> errorMessageParams = GetDefaultErrorMessagesParams(value, objectToValidate);
            // Custom parameters are appended after the defaults, so the first one becomes {5}, the
            // second {6}.
            errorMessageParams.AddRange(customParams);
            return String.Format(ErrorMessageTemplate, errorMessageParams.ToArray());
        }

        /// <summary>
        ///     Preprocess raw validation params before substitution to message template
        /// </summary>
        /// <param name="rawValue">
        ///     Raw param
        /// </param>
        /// <returns>
        ///     Prepared message template param
        /// </returns>
        protected virtual string PreprocessTemplateParam(object rawValue)
        {
            // Null becomes an empty string, so a missing value prints as nothing rather than
            // failing to format.
            return rawValue == null ? string.Empty : rawValue.ToString();
        }
    }
}
