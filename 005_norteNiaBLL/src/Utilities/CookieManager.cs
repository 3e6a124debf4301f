namespace norteNia.BLL.Utilities
{
    using System.Web;

    /// <summary>
    /// Represents simple cookie manager.
    /// </summary>
    public static class CookieManager
    {
        /// <summary>
        /// Gets cookie value
        /// </summary>
        /// <param name="paramName">Cookei name.</param>
        /// <param name="defaultValue">Default parameter value.</param>
        /// <returns>Cookei value if exists, default value otherwise.</returns>
        public static string Get(string paramName, string defaultValue)
        {
            if (HttpContext.Current.Request.Cookies.Get(paramName) != null)
            {
                return HttpContext.Current.Request.Cookies.Get(paramName).Value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Sets cookie value
        /// </summary>
        /// <param name="paramName">Cookei name.</param>
        /// <param name="value">Cookie value.</param>
        public static void Set(string paramName, string value)
        {
            // The cookie has no expiry, so it lasts only for the browser session.
            HttpContext.Current.Response.Cookies.Add(new HttpCookie(paramName, value));
        }

        /// <summary>
        /// Removes cookie value
        /// </summary>
        /// <param name="paramName">Cookie name.</param>
        public static void Remove(string paramName)
        {
            // This drops the cookie from the outgoing response and sends an expired copy, so a
            // cookie already in the browser is discarded too.
            HttpContext.Current.Response.Cookies.Remove(paramName);
            HttpContext.Current.Response.Cookies.Add(new HttpCookie(paramName) { Expires = System.DateTime.Now.AddDays(-1) });
        }
    }
}
