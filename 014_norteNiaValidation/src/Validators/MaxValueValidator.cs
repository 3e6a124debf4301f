using System;

namespace norteNia.Validation.Validators
{
    /// <summary>
    ///     Asserts that the value does not exceed <see cref="MaxValueValidator{T}.MaxValue" />; an empty
    ///     value passes. The bound is typed so that the validator can be stored in XML configuration.
    /// </summary>
    [Serializable]
    public class MaxValueValidator<T> : Validator where T : IComparable
    {
        public T MaxValue { get; set; }

        public MaxValueValidator()
        {
        }

        public MaxValueValidator(T maxValue)
        {
            MaxValue = maxValue;
        }

        protected override bool IsValid(object value, object objectToValidate)
        {
            return ComparableValue.IsEmpty(value) || ComparableValue.Compare(value, MaxValue) <= 0;
        }

        public override string DefaultErrorMessageTemplate
        {
            get { return Messages.MaxValueValidatorMessageTemplate; }
        }

        public override string GetErrorMessage(object value, object objectToValidate)
        {
            return GetErrorMessage(value, objectToValidate, MaxValue);
        }
    }

    /// <summary>
    ///     Takes a bound of any comparable type, as the attribute's constant or a stock quantity.
    /// </summary>
    [Serializable]
    public class MaxValueValidator : MaxValueValidator<IComparable>
    {
        public MaxValueValidator(IComparable maxValue)
            : base(maxValue)
        {
        }
    }
}
