/*
 * Property attribute holding other property names in the order given. With no arguments, the
 * params array is empty rather than null.
 */
using System;

namespace norteNia.DAL.Attributes.Schema
{
    /// <summary>
    /// Purpose: Mark property that is composite
    /// </summary>

    [AttributeUsage (AttributeTargets.Property)]
    public class CompositePropertyAttribute : Attribute
    {
        private readonly string[] properties;

        public string[] Properties {
            get {
                return properties;
            }
        }

        public CompositePropertyAttribute (params string[] properties)
        {
            this.properties = properties;
        }
    }
}
