using System;
using System.Web;

namespace norteNia.BLL.Utilities
{
    /// <summary>
    /// Helpers between files of the site and their addresses.
    /// </summary>
    public static class WebUtility
    {
        /// <summary>
        /// Gets the address of a file under the application's physical directory, e.g.
        /// "C:\site\UserFiles\a b.jpg" in application "/shop" gives "/shop/UserFiles/a%20b.jpg".
        /// An address ("http://...") is returned as it is.
        /// </summary>
        public static string GetUrl(string physicalPath, HttpContext context)
        {
            // A format icon's thumbnail is given by its address already (ApplicationPath + icon).
            if (physicalPath.Contains("://"))
            {
                return physicalPath;
            }
            string root = context.Request.PhysicalApplicationPath.TrimEnd('\\', '/');
            string relative = physicalPath.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                ? physicalPath.Substring(root.Length)
                : physicalPath;
            relative = relative.Replace('\\', '/').TrimStart('/');
            return context.Request.ApplicationPath.TrimEnd('/') + "/" + HttpUtility.UrlPathEncode(relative);
        }
    }
}
