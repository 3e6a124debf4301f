using System;
using norteNia.DAL.Enums;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// Describes the save action realted to the current association.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SaveActionAttribute : Attribute
    {
        #region Public Properties
        /// <summary>
        /// Fixed at construction. Omitting the argument records CascadeTypes.None, so the save is
        /// not carried on to the association unless a cascade type is given.
        /// </summary>
        private readonly CascadeTypes cascadeType;
        /// <summary>
        /// Gets the type of the cascade.
        /// </summary>
        /// <value>The type of the cascade.</value>
        public CascadeTypes CascadeType
        {
            get { return cascadeType; }
        } 
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveActionAttribute"/> class that carries on to nothing.
        /// </summary>
        public SaveActionAttribute()
            : this(CascadeTypes.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveActionAttribute"/> class.
        /// </summary>
        /// <param name="cascadeType">Type of the cascade.</param>
        public SaveActionAttribute(CascadeTypes cascadeType)
        {
            this.cascadeType = cascadeType;
        }
        #endregion
    }
}
