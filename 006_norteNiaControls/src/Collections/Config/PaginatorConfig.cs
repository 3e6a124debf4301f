/*
 * Default settings for a paginator: navigation icon paths, CSS classes, fixed action names and a
 * regular expression for page-number actions.
 */
using System.Xml.Serialization;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Collections.Config
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/PaginatorConfig.xml")]
    public class PaginatorConfig : Config<PaginatorConfig>
    {
        public string FirstPageIcon = "Admin/Files/images/controls/paginator/nav-first.gif";
        public string LastPageIcon = "Admin/Files/images/controls/paginator/nav-last.gif";
        public string NextPageIcon = "Admin/Files/images/controls/paginator/nav-next.gif";
        public string PreviousPageIcon = "Admin/Files/images/controls/paginator/nav-prev.gif";

        public string ButtonCssClass = "butt";
        public string CssClass = "page-nav float-right";
        public string CurrentPageCssClass = "cur";
        public string PageNumberCssClass = "";

        public string SetPageNumberPrefix = "SetPageNumber";
        /// <summary>
        /// Captures the digits after "SetPageNumber" under the group named by SetPageNumberKey, so
        /// "SetPageNumber3" gives "3". Unlike the grid patterns, it allows no minus sign.
        /// </summary>
        public string SetPageNumberActionPattern = "SetPageNumber(?<number>\\d+)";
        public string SetPageNumberKey = "number";
        /// <summary>
        /// Fixed action names that carry no argument, unlike SetPageNumber.
        /// </summary>
        public string FirstPageAction = "FirstPage";
        public string LastPageAction = "LastPage";
        public string NextPageAction = "NextPage";
        public string PrevPageAction = "PrevPage";

        public string TitleClass = "page";
        public string PagesSpanClass = "pages";
    }
}
