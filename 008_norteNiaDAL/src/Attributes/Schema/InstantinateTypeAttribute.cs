using System;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// PURPOSE: Indicates the type that should be created instead of real property type.
    /// </summary>
    public class InstantinateTypeAttribute : Attribute
    {
        /// <summary>
        /// Type to create instead of the declared property type; null when the parameterless
        /// constructor is used.
        /// </summary>
        public Type Value {
            get;
            set;
        }

        public InstantinateTypeAttribute ()
        {
        }

        public InstantinateTypeAttribute (Type value)
        {
            Value = value;
        }
    }
}
