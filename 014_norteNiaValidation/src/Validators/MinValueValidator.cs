using System;

namespace norteNia.Validation.Validators
{
    /// <summary>
    ///     Asserts that the value is not less than <see cref="MinValueValidator{T}.MinValue" />; an empty
    ///     value passes. The bound is typed so that the validator can be stored in XML configuration.
    /// </summary>
    [Serializable]
    public class MinValueValidator<T> : Validator where T : IComparable
    {
        public T MinValue { get; set; }

        public MinValueValidator()
        {
        }

        public MinValueValidator(T minValue)
        {
            MinValue = minValue;
        }

        protected override bool IsValid(object value, object objectToValidate)
        {
            return ComparableValue.IsEmpty(value) || ComparableValue.Compare(value, MinValue) >= 0;
        }

        public override string DefaultErrorMessageTemplate
        {
            get { return Messages.MinValueValidatorMessageTemplate; }
        }

        public override string GetErrorMessage(object value, object objectToValidate)
        {
            return GetErrorMessage(value, objectToValidate, MinValue);
        }
    }

    /// <summary>
    ///     Takes a bound of any comparable type, as the attribute's constant.
    /// </summary>
    [Serializable]
    public class MinValueValidator : MinValueValidator<IComparable>
    {
        public MinValueValidator(IComparable minValue)
            : base(minValue)
        {
        }
    }
}
