using System;

namespace norteNia.Validation.Validators
{
    /// <summary>
    /// Compares a validated value (typed or as entered text) with a bound of the value validators.
    /// </summary>
    internal static class ComparableValue
    {
        /// <summary>
        /// True when the value is null or empty text (left to RequiredValidator).
        /// </summary>
        public static bool IsEmpty(object value)
        {
            return value == null || value.ToString().Trim().Length == 0;
        }

        /// <summary>
        /// Compares the value, converted to the bound's type, with the bound: below 0 when the value is
        /// smaller. Null when the value cannot be taken as that type (e.g. "abc" against a number).
        /// </summary>
        public static int? Compare(object value, IComparable bound)
        {
            try
            {
                return -bound.CompareTo(Convert.ChangeType(value.ToString().Trim(), bound.GetType()));
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return null;
            }
        }
    }
}
