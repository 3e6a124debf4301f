/*
 * Declares an inclusive-or-exclusive range (as RangeValueValidator defines it) on a property's
 * value. It keeps both bounds as IComparable and hands them to a RangeValueValidator when
 * validators are built.
 */
using System;
using norteNia.Validation.Validators;

namespace norteNia.Validation.Attributes 
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class RangeValueValidatorAttribute : ValidatorAttribute
    {
        private IComparable minValue;
        private IComparable maxValue;

        public IComparable MinValue
        {
            get { return minValue ; }
            set { minValue = value; }
        }

        public IComparable MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        #region Overrides of ValidatorAttribute

        /// <summary>
        /// Both bounds are passed unchanged; nothing here checks that MinValue does not exceed
        /// MaxValue.
        /// </summary>
        protected override Validator CreateValidator()
        {
            return new RangeValueValidator(MinValue, MaxValue);
        }

        #endregion


        /// <summary>
        /// Every typed overload ends here, so both bounds always share one numeric type when set
        /// through a constructor. For example, (1, 10) gives two Int32 values and (1.0, 10.0) gives
        /// two Doubles. Mixed types arise only through the setters.
        /// </summary>
        public RangeValueValidatorAttribute(IComparable minValue, IComparable maxValue)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
        }

        /// <summary>
        /// The int, float and double overloads exist because attribute arguments must be primitive
        /// constants.
        /// </summary>
        public RangeValueValidatorAttribute(int minValue, int maxValue)
            : this((IComparable)minValue, (IComparable)maxValue)
        {
        }

        public RangeValueValidatorAttribute(float minValue, float maxValue)
            : this((IComparable)minValue, (IComparable)maxValue)
        {
        }

        public RangeValueValidatorAttribute(double minValue, double maxValue)
            : this((IComparable)minValue, (IComparable)maxValue)
        {
        }
    }
}
