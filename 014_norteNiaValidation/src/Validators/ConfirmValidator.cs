using System;
using norteNia.Core.Extension;

namespace norteNia.Validation.Validators
{
    /// <summary>
    ///     Asserts that the value equals (as text) <see cref="ValueToCompare" />, or, when that is null,
    ///     the value of the property <see cref="PropertyToCompare" /> of the validated object.
    ///     PropertyToCompare also names the other field in the message ({5}).
    /// </summary>
    [Serializable]
    public class ConfirmValidator : Validator
    {
        public object ValueToCompare { get; set; }

        public string PropertyToCompare { get; set; }

        public ConfirmValidator(object valueToCompare, string propertyToCompare)
        {
            ValueToCompare = valueToCompare;
            PropertyToCompare = propertyToCompare;
        }

        protected override bool IsValid(object value, object objectToValidate)
        {
            object compareTo = ValueToCompare;
            if (compareTo == null && objectToValidate != null && PropertyToCompare.IsStringNotEmpty())
            {
                compareTo = objectToValidate.GetType().GetProperty(PropertyToCompare).GetValue(objectToValidate, null);
            }
            return Convert.ToString(value).Equals(Convert.ToString(compareTo));
        }

        public override string DefaultErrorMessageTemplate
        {
            get { return Messages.ConfirmValidatorMessageTemplate; }
        }

        public override string GetErrorMessage(object value, object objectToValidate)
        {
            return GetErrorMessage(value, objectToValidate, PropertyToCompare);
        }
    }
}
