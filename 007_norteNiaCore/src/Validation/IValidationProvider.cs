namespace norteNia.Core.Validation
{
    using System.Collections.Generic;

    /// <summary>
    /// Validates objects and their properties, grouped in rule sets.
    /// </summary>
    public interface IValidationProvider
    {
        /// <summary>
        /// Rule set used by the overloads that take no ruleSet.
        /// </summary>
        string DefaultRuleset { get; }

        IValidationResultCollection Validate(object objectToValidate);

        IValidationResultCollection Validate(object objectToValidate, string ruleSet);

        /// <summary>
        /// Keys are property names, values the values to validate for them.
        /// </summary>
        IValidationResultCollection Validate(object objectToValidate, Dictionary<string, object> propertiesToValidate);

        IValidationResultCollection Validate(object objectToValidate, Dictionary<string, object> propertiesToValidate, string ruleSet);

        IValidationResult ValidateProperty(object objectToValidate, string propertyName, object propertyValue);

        /// <summary>
        /// Validates one value against the validators of propertyName in the given rule set.
        /// </summary>
        IValidationResult ValidateProperty(object objectToValidate, string propertyName, object propertyValue, string ruleSet);

        ICollection<IExtendedValidator> GetValidators(string propertyName);

        ICollection<IExtendedValidator> GetValidators(string propertyName, string ruleSet);

        /// <summary>
        /// True when the property must have a value.
        /// </summary>
        bool IsRequired(string propertyName);
    }
}
