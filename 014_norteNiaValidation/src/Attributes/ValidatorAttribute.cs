using System;
using norteNia.Core.Extension;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    /// <summary>
    ///     The base class for all declarative validation attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class ValidatorAttribute : Attribute
    {
        /// <summary>
        /// Attributes default to the same rule set as validators, so undeclared rules land in
        /// "Default".
        /// </summary>
        private string ruleSet = Validator.DefaultRuleSet;

        public int OrderNumber { get; set; }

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
        public string MessageTemplate { get; set; }

        /// <summary>
        /// Builds the validator and copies the rule set and any non-empty custom template onto it.
        /// </summary>
        public Validator InitializeValidator()
        {
            Validator result = CreateValidator();
            result.RuleSet = RuleSet;
            // An empty template is ignored so the validator keeps its default message.
            if (MessageTemplate.IsStringNotEmpty())
            {
                result.ErrorMessageTemplate = MessageTemplate;
            }
            return result;
        }

        protected abstract Validator CreateValidator();
    }
}
