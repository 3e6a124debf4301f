/*
 * Class attribute that names a provider type together with arguments for it. The attribute only
 * stores both and exposes them, and ProviderParams is an empty array when no extra arguments are
 * given.
 */
using System;

namespace norteNia.Core.Config.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigProviderAttribute : Attribute
    {
        private readonly Type providerType;
        private readonly object[] providerParams;

        public Type ProviderType
        {
            get { return providerType; }
        }

        public object[] ProviderParams
        {
            get { return providerParams; }
        }

        public ConfigProviderAttribute(Type providerType, params object[] providerParams)
        {
            this.providerType = providerType;
            this.providerParams = providerParams;
        }
    }
}
