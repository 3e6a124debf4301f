using System;
using System.Globalization;
using System.Web;

namespace norteNia.BLL.Utilities
{
    /// <summary>
    /// Reads parameters of the current request.
    /// </summary>
    public static class RequestParamParser
    {
        /// <summary>
        /// Gets a query string parameter of the current request converted to T; the default value
        /// when the parameter is missing, empty or not of type T.
        /// </summary>
        public static T InGet<T>(string name, T defaultValue)
        {
            string value = HttpContext.Current.Request.QueryString[name];
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            try
            {
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
            catch (OverflowException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Whether the url (absolute, or relative to the current request) names the page of the
        /// current request. Query strings and letter case are ignored.
        /// </summary>
        public static bool IsCurrent(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            Uri current = HttpContext.Current.Request.Url;
            if (url.StartsWith("~"))
            {
                url = VirtualPathUtility.ToAbsolute(url, HttpContext.Current.Request.ApplicationPath);
            }
            Uri target = new Uri(current, url);
            return string.Equals(target.AbsolutePath, current.AbsolutePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
