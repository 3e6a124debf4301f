/*
 * For each property that an IPropertyProvider supplies, builds an ordered array of validators from
 * the ValidatorAttribute instances declared on that property. The generic and Type overloads only
 * fetch the name-to-PropertyInfo map and pass it to the dictionary overload. That overload sorts
 * each property's attributes by OrderNumber and asks each attribute for a validator. The virtual
 * InitializeValidator hook then stamps the validator with the property's key and declaring type,
 * and the arrays are stored under the same keys.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using norteNia.Core.Utilities;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    public class AttributeValidatorConfigurator : IValidatorConfigurator
    {
        private readonly IPropertyProvider propertyProvider;

        public IPropertyProvider PropertyProvider
        {
            get { return propertyProvider; }
        }

        public AttributeValidatorConfigurator(IPropertyProvider propertyProvider)
        {
            this.propertyProvider = propertyProvider;
        }

        /// <summary>
        /// The name comes from the dictionary key, not from property.Name. TypeToValidate is the
        /// declaring type, so for an inherited property it is the base class. Overrides must return
        /// the validator that is to be stored.
        /// </summary>
        public virtual Validator InitializeValidator(Validator validator, string propertyName, PropertyInfo property)
        {
            validator.PropertyName = propertyName;
            validator.TypeToValidate = property.DeclaringType;
            return validator;
        }

        public Dictionary<string, Validator[]> GetValidators<T>()
            where T : class, new()
        {
            return GetValidators(propertyProvider.GetProperties<T>());
        }

        public Dictionary<string, Validator[]> GetValidators(Type type)
        {
            return GetValidators(propertyProvider.GetProperties(type));
        }

        public Dictionary<string, Validator[]> GetValidators(Dictionary<string, PropertyInfo> properties)
        {
            Dictionary<string, Validator[]> result = new Dictionary<string, Validator[]>();
            // One comparer serves every property in the loop, since it holds no state.
            ValidatorAttributesComparer comparer = new ValidatorAttributesComparer(); 
            foreach (KeyValuePair<string, PropertyInfo> pair in properties)
            {
                ValidatorAttribute[] validatorAttributes = 
                    AttributeUtility<ValidatorAttribute>.GetAttributes(pair.Value);
                // Array.Sort is not stable, so attributes with equal OrderNumber, such as several
                // left at the default 0, may run in any order.
                Array.Sort(validatorAttributes, comparer);
                Validator[] validators = new Validator[validatorAttributes.Length];
                for (int i = 0; i < validatorAttributes.Length; i++)
                {
                    // The attribute applies RuleSet and MessageTemplate first, then this class's
                    // hook adds the property context.
                    validators[i] = InitializeValidator(validatorAttributes[i].InitializeValidator(), pair.Key, pair.Value);
                }
                // The keys come from a Dictionary and are therefore unique, so Add cannot hit a
                // duplicate here.
                result.Add(pair.Key, validators);
            }
            return result;
        }
    }
}
