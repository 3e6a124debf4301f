/*
 * Validates objects of one fixed type by running, for each property, the validators the
 * configurator builds. The validators are collected lazily on first use and cached in
 * propertyValidators for the instance's lifetime. Whole-object Validate reads each configured
 * property's value through the configurator's PropertyProvider, then passes the values to the
 * dictionary overload. That overload calls ValidateProperty for every entry and gathers the
 * results into a ValidationResultCollection. Within a property, validators run in their sorted
 * order and stop at the first failure, so each property reports at most one error.
 */
using System;
using System.Collections.Generic;
using norteNia.Core.Extension;
using norteNia.Core.Validation;
using norteNia.Validation.Validators;

namespace norteNia.Validation 
{
    public class ObjectValidator : IValidationProvider 
    {
        private readonly Type objectType;
        /// <summary>
        /// Supplies both the validator arrays and the PropertyProvider used to read property
        /// values.
        /// </summary>
        private readonly IValidatorConfigurator configurator;

        /// <summary>
        /// Stays null until CollectValidators runs. Every public method checks for null and fills
        /// it first.
        /// </summary>
        private Dictionary<string, Validator[]> propertyValidators; 

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="objectType">The type of validate object constructed</param>
        /// <param name="configurator">Configurator</param>
        public ObjectValidator(Type objectType, IValidatorConfigurator configurator)
        {
            this.objectType = objectType;
            this.configurator = configurator;
        }

        #endregion

        #region Implementation of IValidationProvider

        /// <summary>
        /// Replaces the whole cache, so calling it again rebuilds every validator from the
        /// configurator.
        /// </summary>
        public virtual void CollectValidators()
        {
            propertyValidators = configurator.GetValidators(objectType);
        }

        /// <summary>
        /// Only properties that have an entry in the validator map are read and validated; other
        /// properties are ignored.
        /// </summary>
        public IValidationResultCollection Validate(object objectToValidate)
        {
            if (propertyValidators == null) CollectValidators();
            Dictionary<string, object> propertiesToValidate = new Dictionary<string, object>();
            foreach (string propertyName in propertyValidators.Keys)
            {
                propertiesToValidate.Add(propertyName, configurator.PropertyProvider.GetPropertyValue<Object>(objectToValidate, propertyName));
            }
            return Validate(objectToValidate, propertiesToValidate);
        }

        /// <summary>
        /// Reads values the same way as the overload above, but filters validators by rule set.
        /// </summary>
        public IValidationResultCollection Validate(object objectToValidate, string ruleSet)
        {
            if (propertyValidators == null) CollectValidators();
            Dictionary<string, object> propertiesToValidate = new Dictionary<string, object>();
            foreach (string propertyName in propertyValidators.Keys)
            {
                propertiesToValidate.Add(propertyName, configurator.PropertyProvider.GetPropertyValue<Object>(objectToValidate, propertyName));
            }
            return Validate(objectToValidate, propertiesToValidate, ruleSet);
        }

        /// <summary>
        /// Validates only the supplied pairs. A name with no configured validators still gets an
        /// entry, marked valid, because ValidateProperty starts from a passing result.
        /// </summary>
        public IValidationResultCollection Validate(object objectToValidate, Dictionary<string, object> propertiesToValidate)
        {
            IValidationResultCollection result = new ValidationResultCollection();
            if (propertyValidators == null) CollectValidators();
            foreach (KeyValuePair<string, object> pair in  propertiesToValidate)
            {
                result.SetPropertyValidationResult(pair.Key, ValidateProperty(objectToValidate, pair.Key, pair.Value ));
            }
            return result;
        }

        /// <summary>
        /// Each pair is checked only against validators whose RuleSet matches ruleSet.
        /// </summary>
        public IValidationResultCollection Validate(object objectToValidate, Dictionary<string, object>  propertiesToValidate, string ruleSet)
        {
            IValidationResultCollection result = new ValidationResultCollection();
            if (propertyValidators == null) CollectValidators();
            foreach (KeyValuePair<string, object> pair in propertiesToValidate)
            {
                result.SetPropertyValidationResult(pair.Key, ValidateProperty(objectToValidate, pair.Key, pair.Value, ruleSet));
            }
            return result ;
        }
        
        public IValidationResult ValidateProperty(object objectToValidate, string propertyName, object propertyValue)
        {
            if (propertyValidators == null) CollectValidators();
            // Starting from a valid result lets a property with no validators, or an unknown name,
            // pass.
            IValidationResult result = new ValidationResult(true);
            if (propertyValidators.ContainsKey(propertyName))
            {
                Validator[] validators = propertyValidators[propertyName];
                // The condition is tested before each step, and the update stores the result
                // before advancing. For example, with [Required, MaxLength], if Required fails at
                // i=0 the loop ends and MaxLength never runs. The returned result is that of the
                // last validator executed. Rule sets are ignored here, so validators from every
                // set run.
                for (int i = 0; i < validators.Length && result.IsValid; result = validators[i].Validate(propertyValue, objectToValidate), i++)
                { }
            }
            return result; 
        }

        public IValidationResult ValidateProperty(object objectToValidate, string propertyName, object propertyValue, string ruleSet)
        {
            if (propertyValidators == null) CollectValidators();
            IValidationResult result = new ValidationResult(true);
            if (propertyValidators.ContainsKey(propertyName))
            {
                Validator[] validators = propertyValidators[propertyName];
                // Validators from other rule sets are skipped but still advance i. The loop stops
                // at the first failing validator that matches.
                for (int i = 0; i < validators.Length && result.IsValid;i++ )
                {
                    // string.Equals is ordinal and case-sensitive, so "default" does not match
                    // "Default".
                    if (validators[i].RuleSet.Equals(ruleSet))
                    {
                        result = validators[i].Validate(propertyValue, objectToValidate);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns validators from all rule sets.
        /// </summary>
        public ICollection<IExtendedValidator> GetValidators(string propertyName)
        {
            if (propertyValidators == null) CollectValidators();
            if (propertyValidators.ContainsKey(propertyName))
            {
                // This is the cached array itself, not a copy, so changing a returned validator's
                // properties affects later validation. Being an array, it rejects Add and Remove.
                return propertyValidators[propertyName];
            }
            // An unknown name gives an empty array rather than null.
            return new IExtendedValidator[]{};
        }

        public ICollection<IExtendedValidator> GetValidators(string propertyName, string ruleSet)
        {
            if (propertyValidators == null) CollectValidators();
            ICollection<IExtendedValidator> result = new List<IExtendedValidator>();
            // The name is checked before the lookup, so an empty name yields an empty list without
            // touching the dictionary.
            if (!propertyName.IsStringEmpty() && propertyValidators.ContainsKey(propertyName))
            {
                foreach (Validator validator in propertyValidators[propertyName])
                {
                    // Validators with a null RuleSet are left out instead of being compared.
                    if (validator.RuleSet != null && validator.RuleSet.Equals(ruleSet))
                    {
                        result.Add(validator);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Ignores rule sets and returns true if any validator for the name is a RequiredValidator
        /// or a subclass of it.
        /// </summary>
        public bool IsRequired(string propertyName)
        {
            if (propertyValidators == null) CollectValidators();
            if (propertyValidators.ContainsKey(propertyName))
            {
                foreach (Validator validator in propertyValidators[propertyName])
                {
                    if (validator is RequiredValidator)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The explicit interface member only forwards to the public method.
        /// </summary>
        bool IValidationProvider.IsRequired(string propertyName)
        {
            return IsRequired(propertyName);
        }

        /// <summary>
        /// Always the Validator.DefaultRuleSet constant, matching the rule set that attributes and
        /// validators get when none is set.
        /// </summary>
        string IValidationProvider.DefaultRuleset
        {
            get { return Validator.DefaultRuleSet; }
        }

        #endregion
    }
}
