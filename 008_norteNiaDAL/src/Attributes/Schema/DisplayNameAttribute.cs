using System;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// Specifies the friendly name that is displayed for the property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayNameAttribute : Attribute
    {
        #region Public Properties
        /// <summary>
        /// Settable only through the constructor, so every usage must pass a name. A null passed in
        /// is stored as is and returned by Value.
        /// </summary>
        private readonly String value;
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public String Value
        {
            get { return value; }
        } 
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayNameAttribute"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public DisplayNameAttribute(String value)
        {
            this.value = value;
        }
        #endregion
    }
}
