/*
 * Holds the CSS classes used by the breadcrumb renderer, loaded by the XML provider from the named
 * file. BreadCrumbsActiveClass has no default, so linked entries get no class unless it is
 * configured.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;
using norteNia.Core.Config.Constants;

namespace norteNia.BLL.Controls
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/BreadCrumbsConfig.xml")]
    public class BreadCrumbsConfig : Config<BreadCrumbsConfig>
    {
        public string BreadCrumbsDivClass = "breadcrumbs-placement";
        public string BreadCrumbsUlClass = "bread-crumbs flo";
        public string BreadCrumbsActiveClass;
    }
}
