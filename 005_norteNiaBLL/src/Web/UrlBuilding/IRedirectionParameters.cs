/*
 * An enumerable collection of string key/value pairs, with Add and Remove by key.
 */
using System.Collections.Generic;

namespace norteNia.BLL.Web.UrlBuilding
{
    public interface IRedirectionParameters : IEnumerable<KeyValuePair<string, string>>
    {
        void Add(string key, string value);
        void Remove(string key);
    }
}
