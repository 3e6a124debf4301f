/*
 * Declares page navigation to a URL, with or without string key/value redirection parameters, and
 * exposes the current URL context and the entity URL builder.
 */
using System.Collections.Generic;
using norteNia.BLL.Web.UrlBuilding;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Предметный контроллер для управления данными
    /// </summary>
    public interface IManagementController
    {
        void GoToPage(string url, IDictionary<string, string> redirectionParameters);
        void GoToPage(string url);

        IUrlContext UrlContext { get; }
        IEntityUrlBuilder UrlBuilder { get; }
    }
}
