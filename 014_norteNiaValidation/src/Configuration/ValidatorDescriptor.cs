using System;
using System.Collections.Generic;
using norteNia.Core.Logging;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Configuration
{
    /// <summary>
    ///     Class containingg information about validator type and list of attributes.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(RequiredValidator))]
    public class ValidatorDescriptor
    {
        private Type validatorType;
        private string ruleSet = Validator.DefaultRuleSet;
        private string messageTemplate;

        /// <summary>
        /// Starts empty so a descriptor without attributes creates a plain validator.
        /// </summary>
        private List<ValidatorPropertyInfo> attributes = new List<ValidatorPropertyInfo>();

        /// <summary>
        ///     The type of validator.
        /// </summary>
        public Type ValidatorType
        {
            get { return validatorType; }
            set { validatorType = value; }
        }

        /// <summary>
        ///     Name of the rule set to which this validation rule belongs to.
        /// </summary>
        public string RuleSet
        {
            get { return ruleSet; }
            set { ruleSet = value; }
        }

        /// <summary>
        ///     The custom error message to emit in case the validation fails.
        /// </summary>
        public string MessageTemplate
        {
            get { return messageTemplate; }
            set { messageTemplate = value; }
        }

        /// <summary>
        ///     A list of string name-value pairs representing the optional properties of the validator.
        /// </summary>
        public List<ValidatorPropertyInfo> Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }

        /// <summary>
        ///     No-argument constructor used for XML deserialization.
        /// </summary>
        public ValidatorDescriptor()
        {
        }

        /// <summary>
        ///     Constructor with validator's type.
        /// </summary>
        /// <param name="validatorType">The type of validator.</param>
        public ValidatorDescriptor(Type validatorType)
        {
            this.validatorType = validatorType;
        }

        /// <summary>
        ///     Constructor with message template.
        /// </summary>
        /// <param name="validatorType">The type of validator.</param>
        /// <param name="messageTemplate">The template of error message to use in case validation fails.</param>
        public ValidatorDescriptor(Type validatorType, string messageTemplate)
        {
            this.validatorType = validatorType;
            this.messageTemplate = messageTemplate;
        }

        /// <summary>
        ///     Constructor with list of attributes.
        /// </summary>
        /// <param name="validatorType">The type of validator.</param>
        /// <param name="attributes">A sequence of string pairs representing validator's attributes.</param>
        public ValidatorDescriptor(Type validatorType,
                                   IEnumerable<ValidatorPropertyInfo> attributes)
        {
            this.validatorType = validatorType;
            // Copies the sequence so later changes to the caller's collection do not affect the
            // descriptor.
            this.attributes = new List<ValidatorPropertyInfo>(attributes);
        }

        /// <summary>
        ///     Constructor with full parameter set.
        /// </summary>
        /// <param name="validatorType">The type of validator.</param>
        /// <param name="messageTemplate">The template of error message to use in case validation fails.</param>
        /// <param name="attributes">A sequence of string pairs representing validator's attributes.</param>
        public ValidatorDescriptor(Type validatorType,
                                   string messageTemplate,
                                   IEnumerable<ValidatorPropertyInfo>
                                       attributes)
        {
            this.validatorType = validatorType;
            this.messageTemplate = messageTemplate;
            this.attributes = new List<ValidatorPropertyInfo>(attributes);
        }

        /// <summary>
        ///     Creates a validator instance.
        /// </summary>
        /// <returns>A validator instance.</returns>
        public Validator CreateValidator()
        {
            // ValidatorType needs a public parameterless constructor; a type that is not a
            // Validator gives null here.
            Validator validator =
                Activator.CreateInstance(ValidatorType) as Validator;
            // Only the named properties are applied; the RuleSet and MessageTemplate stored on the
            // descriptor are not copied onto the validator.
            foreach (ValidatorPropertyInfo descriptor in Attributes)
            {
                System.Reflection.PropertyInfo propertyInfo =
                    validator.GetType().GetProperty(descriptor.Name);
                // An unknown or read-only property fails the whole build, rather than being
                // skipped.
                if (propertyInfo == null || !propertyInfo.CanWrite)
                {
                    throw new CustomException(String.Format(
                        "Type {0} does not contain property {1} or it is readonly.",
                        ValidatorType,
                        descriptor.Name));
                }
                // Throws if the value's type cannot be assigned to the property.
                propertyInfo.SetValue(validator, descriptor.Value, null);
            }
            return validator;
        }
    }
}
