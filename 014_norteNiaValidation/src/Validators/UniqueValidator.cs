using System;

namespace norteNia.Validation.Validators
{
    /// <summary>
    ///     Asserts through <see cref="Checker" /> that no other object has the same value of the property.
    ///     Without a checker (none given, none set by the configurator) every value passes.
    /// </summary>
    [Serializable]
    public class UniqueValidator : Validator
    {
        public IUniqueChecker Checker { get; set; }

        public UniqueValidator()
        {
        }

        public UniqueValidator(IUniqueChecker checker)
        {
            Checker = checker;
        }

        protected override bool IsValid(object value, object objectToValidate)
        {
            return Checker == null || Checker.IsUnique(objectToValidate, value, PropertyName);
        }

        public override string DefaultErrorMessageTemplate
        {
            get { return Messages.UniqueValidatorMessageTemplate; }
        }
    }
}
