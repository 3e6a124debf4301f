using System.Reflection;
using norteNia.Core.Utilities;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation;
using norteNia.Validation.Attributes;
using norteNia.Validation.Validators;

namespace norteNia.Integration.Validation
{
    /// <summary>
    /// Attribute configurator for entities: a validator takes the property's DisplayName, and a unique
    /// validator without a checker of its own checks against the stored entities.
    /// </summary>
    public class Configurator : AttributeValidatorConfigurator
    {
        public Configurator(IPropertyProvider propertyProvider)
            : base(propertyProvider)
        {
        }

        public override Validator InitializeValidator(Validator validator, string propertyName, PropertyInfo property)
        {
            base.InitializeValidator(validator, propertyName, property);
            DisplayNameAttribute displayName = AttributeUtility<DisplayNameAttribute>.GetAttribute(property);
            if (displayName != null)
            {
                validator.DisplayName = displayName.Value;
            }
            UniqueValidator uniqueValidator = validator as UniqueValidator;
            if (uniqueValidator != null && uniqueValidator.Checker == null)
            {
                uniqueValidator.Checker = new EntityUniqueChecker();
            }
            return validator;
        }
    }
}
