using System;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// PURPOSE  : Allow null value in database.
    /// </summary>

    [AttributeUsage (AttributeTargets.Property)]
    public class AllowNullsAttribute : Attribute
    {
        /// <summary>
        /// Marker only; it has no state.
        /// </summary>
        public AllowNullsAttribute ()
        {
        }
    }
}
