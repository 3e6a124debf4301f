/*
 * Declares a lower bound on a property's value, stores it as an IComparable and passes it to a
 * MinValueValidator when validators are built. Several properties or several bounds may be stacked
 * because AllowMultiple is set.
 */
using System;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class MinValueValidatorAttribute : ValidatorAttribute
    {
        private IComparable minValue;

        public IComparable MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        #region Overrides of ValidatorAttribute

        protected override Validator CreateValidator()
        {
            return new MinValueValidator(MinValue);
        }

        #endregion

        /// <summary>
        /// The bound is stored as given, with no null check; the typed overloads below all end
        /// here.
        /// </summary>
        public MinValueValidatorAttribute(IComparable minValue)
        {
            this.minValue = minValue;
        }

        /// <summary>
        /// Attribute arguments must be primitive constants, so each overload boxes its number. For
        /// example, 0 becomes an Int32 IComparable and 0.5 becomes a Double.
        /// </summary>
        public MinValueValidatorAttribute(int minValue)
            : this((IComparable) minValue)
        {
        }

        public MinValueValidatorAttribute(float minValue)
            : this((IComparable) minValue)
        {
        }

        public MinValueValidatorAttribute(double minValue)
            : this((IComparable) minValue)
        {
        }
    }
}
