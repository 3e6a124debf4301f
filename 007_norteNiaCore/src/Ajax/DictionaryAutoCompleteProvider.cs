/*
 * Maps string keys to auto-complete services in an in-memory dictionary. Registering a key again
 * replaces its service, and GetService returns null for a key that was never registered.
 */
using System.Collections.Generic;

namespace norteNia.Core.Ajax
{
    public class DictionaryAutoCompleteProvider : IAutoCompleteProvider
    {
        private readonly Dictionary<string, IAutoCompleteService> services = new Dictionary<string, IAutoCompleteService>();

        public void RegisterService(string key, IAutoCompleteService service)
        {
            services[key] = service;
        }

        public IAutoCompleteService GetService(string key)
        {
            if (services.ContainsKey(key))
                return services[key];

            return null;
        }
    }
}
