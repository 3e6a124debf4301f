/*
 * Keeps redirection parameters as string pairs: a whole dictionary can be set, read back or
 * cleared, single entries added or removed by key, and the pairs enumerated.
 */
using System.Collections.Generic;

namespace norteNia.BLL.Web.UrlBuilding
{
    public interface IRedirectionParametersManager : IEnumerable<KeyValuePair<string, string>>
    {
        void SetRedirectionParameters(IDictionary<string, string> redirectionParameters);
        IDictionary<string, string> GetRedirectionParameters();
        void Add(string key, string value);
        void Remove(string key);
        void ClearRedirectionParameters();
    }
}
