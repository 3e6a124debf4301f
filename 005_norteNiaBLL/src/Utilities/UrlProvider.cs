using norteNia.BLL.Web;

namespace norteNia.BLL.Utilities
{
    /// <summary>
    /// Base of the site's URL builders.
    /// </summary>
    public class UrlProvider
    {
        /// <summary>
        /// Full address of the application, ending with '/'.
        /// </summary>
        public static string BaseUrl
        {
            get { return BaseApplication.ApplicationPath; }
        }

        /// <summary>
        /// Appends the parameters to the url, after '?' or, when the url already has a query,
        /// after '&amp;'. The url is not made absolute.
        /// </summary>
        public static string BuildUrlWithParams(string url, UrlParameters parameters)
        {
            if (parameters == null || parameters.Count == 0)
            {
                return url;
            }
            return url + (url.Contains("?") ? "&" : "?") + parameters.ToQueryString();
        }
    }
}
