using System;
using norteNia.DAL.Enums;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// Describes the delete action realted to the current association.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DeleteActionAttribute : Attribute
    {
        #region Public Properties
        /// <summary>
        /// Readonly, so the cascade type is fixed where the attribute is applied. The parameterless
        /// form records CascadeTypes.None, so the delete is not carried on to the association.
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
        /// Initializes a new instance of the <see cref="DeleteActionAttribute"/> class that carries on to nothing.
        /// </summary>
        public DeleteActionAttribute()
            : this(CascadeTypes.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteActionAttribute"/> class.
        /// </summary>
        /// <param name="cascadeType">Type of the cascade.</param>
        public DeleteActionAttribute(CascadeTypes cascadeType)
        {
            this.cascadeType = cascadeType;
        }
        #endregion
    }
}
