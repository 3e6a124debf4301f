/*
 * Maps string keys to tree services in an in-memory dictionary. Registering a key again replaces
 * its service, and GetService returns null for a key that was never registered.
 */
using System.Collections.Generic;

namespace norteNia.Core.Ajax
{
    public class DictionaryTreeServiceProvider : ITreeServiceProvider
    {
        private readonly Dictionary<string, ITreeService> services = new Dictionary<string, ITreeService>();

        public void RegisterService(string key, ITreeService service)
        {
            services[key] = service;
        }

        public ITreeService GetService(string key)
        {
            if (services.ContainsKey(key))
                return services[key];

            return null;
        }
    }
}
