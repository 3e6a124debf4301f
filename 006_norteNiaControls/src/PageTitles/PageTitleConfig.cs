/*
 * Holds the page title settings, with defaults in the field initializers and XmlConfigProvider
 * pointed at Config/PageTitleConfig.xml. These cover CSS classes, image sizes, the spacer image,
 * and the IDs and delimiter used for client elements.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.PageTitles {
    [ConfigProvider(typeof(XmlConfigProvider), "Config/PageTitleConfig.xml")]
    public class PageTitleConfig : Config<PageTitleConfig> {
        public string PageTitleTipHeader = "Tip";
        public int PageTitleImageWidth = 221;
        public int PageTitleImageHeight = 28;
        public string TableClass = "content-resizeble-block";
        public string ImageCellClass = "big-cell";
        public string SplitterCellClass = "splitter";
        public string ToolTipCellClass = "resizeble-cell";
        public string SpacerImagePath = "Admin/Files/images/spacer.gif";
        public int SpacerImageWidth = 32;
        public int SpacerImageHeight = 42;
        public string ToolTipHeaderClass = "hdr";
        public string SplitterImageAltText = "Show/hide tooltip";

        public string DefaultToolTipCellStyle = "display:none;";
        
        /// <summary>
        /// A verbatim string.Format template, so doubled braces are literal. {0} is the element
        /// made collapsible and {1} the resizable panel it controls, and the line breaks stay in
        /// the emitted script.
        /// </summary>
        public string PageTitleInitializationScript = @"$(function(){{
                                        $('#{0}').makeCollapsable({{resizablePanel:'#{1}'}}, {{expandedLinkClass:'expanded'}});
                                        }});";
        public string PageTitleInitializationScriptID = "PageTitleInitialization";

        public string SplitterID = "Splitter";
        public string ToolTipAreaID = "ToolTipArea";
        public string ItemsDelimiter = "_";
    }
}
