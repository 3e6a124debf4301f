/*
 * Download-link expiry settings read through XmlConfigProvider from the named file. The field
 * initializers give zero days and 24 hours.
 */
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Entity.Products.Config
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/DownloadLinkExpiration.xml")]
    public class DownloadLinkExpiration : Config<DownloadLinkExpiration>
    {
        public double Days = 0;
        public double Hours = 24;
    }
}
