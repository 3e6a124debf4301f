using System;

namespace norteNia.Validation.Configuration 
{
    /// <summary>
    ///     Class containing property information about validator.
    /// </summary>
    [Serializable]
    public class ValidatorPropertyInfo
    {
        private string name;
        private object value;

        /// <summary>
        ///     The name of property
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        ///     The value of property
        /// </summary>
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }


        /// <summary>
        ///     No-argument constructor used for XML deserialization.
        /// </summary>
        public ValidatorPropertyInfo()
        {
        }

        /// <summary>
        /// Value is assigned as is to the validator property, so its runtime type must match that
        /// property's type.
        /// </summary>
        public ValidatorPropertyInfo(string name, object value)
        {
            this.name = name;
            this.value = value;
        }
    }
}
