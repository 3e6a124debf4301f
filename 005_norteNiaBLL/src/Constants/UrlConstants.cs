using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.BLL.Constants
{
    /// <summary>
    /// Parts of addresses shared by every site built on the web layer.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/BLL/UrlConstants.xml")]
    public class UrlConstants : Config<UrlConstants>
    {
        public string PageExtension = ".aspx";

        public string HtmlPageExtension = ".html";

        public string VirtualBasePath = "~/";

        /// <summary>
        /// Between the sections of an address, e.g. a page name and an ID.
        /// </summary>
        public string SectionsSeparator = "/";

        /// <summary>
        /// Query parameter holding the address to return to, e.g. after logging in.
        /// </summary>
        public string ReturnUrlParameterName = "ReturnUrl";

        /// <summary>
        /// Every base address ends with it.
        /// </summary>
        public string BaseUrlCompulsoryEnd = "/";
    }
}
