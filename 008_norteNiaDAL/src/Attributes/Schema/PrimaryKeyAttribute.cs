using System;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// Mare field as primery key in the data base
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
        #region Properties
        /// <summary>
        /// Defaults to true, so a key counts as identity unless the usage sets IsIdentity = false.
        /// </summary>
        private Boolean isIdentity = true;
        /// <summary>
        /// Gets or sets whethero this value is identity.
        /// </summary>
        /// <value><c>true</c> if this value is identity; otherwise, <c>false</c>.</value>
        public Boolean IsIdentity
        {
            get { return isIdentity; }
            set { isIdentity = value; }
        } 
        #endregion
    }
}
