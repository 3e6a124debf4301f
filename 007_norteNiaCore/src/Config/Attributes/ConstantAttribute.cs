/*
 * Marks a property with a key string, at most once per property, and is not inherited. The
 * attribute only stores the key.
 */
using System;

namespace norteNia.Core.Config.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ConstantAttribute : Attribute
    {
        private readonly string key;

        public string Key
        {
            get { return key; }
        }

        public ConstantAttribute(string key)
        {
            this.key = key;
        }
    }
}
