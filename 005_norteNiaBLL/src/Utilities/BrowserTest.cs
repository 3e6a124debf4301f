using System.Web;

namespace norteNia.BLL.Utilities
{
    /// <summary>
    /// Represents method that verifies if HttpBrowserCapabilities instance has reference to particular web browser.
    /// </summary>
    /// <param name="browser">BrowserCapabilities instance to verification.</param>
    /// <returns>Returns true if browser of such type.</returns>
    public delegate bool BrowserTest(HttpBrowserCapabilities browser);
}
