/*
 * Declares a uniqueness rule on a property and can name a checker type. That type is instantiated
 * when the validator is built and given to a UniqueValidator.
 */
using System;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    /// <summary>
    ///     The attribute that represents the unique validator rule.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class UniqueValidatorAttribute : ValidatorAttribute
    {
        /// <summary>
        /// <see cref="IUniqueChecker"/> that realizes validation logic
        /// </summary>
        private Type checkerType;
        public Type CheckerType
        {
            get { return checkerType; }
            set { checkerType = value; }
        }

        #region Overrides of ValidatorAttribute

        /// <summary>
        /// A fresh checker instance is created each time this runs, so checkers are not shared
        /// between validators.
        /// </summary>
        protected override Validator CreateValidator()
        {
            if (CheckerType != null)
            {
                // Activator.CreateInstance needs a public parameterless constructor. If the type
                // does not implement IUniqueChecker, the as-cast yields null, and null is what the
                // validator receives.
                IUniqueChecker checker = Activator.CreateInstance(CheckerType) as IUniqueChecker;
                return new UniqueValidator(checker);
            }
            else
            {
                // With no CheckerType, the parameterless UniqueValidator constructor is used.
                return new UniqueValidator();
            }
        }


        #endregion
    }
}
