/*
 * Default settings for a collapsible box, read through Config<CollapsableBoxConfig>.Current with
 * an XML provider.
 */
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/CollapsableBoxConfig.xml")]
    public class CollapsableBoxConfig : Config<CollapsableBoxConfig>
    {
        /// <summary>
        /// In this format string the doubled braces become literal braces. {0} and {1} are element
        /// IDs placed after '#', and {2} is inserted unquoted as the isExpanded value, so it must
        /// be script such as true or false.
        /// </summary>
        public string CollapsableBoxStartUpScript =
                                @"$(function(){{
                                                            $('#{0}').makeCollapsable({{resizablePanel:'#{1}'}}, {{expandedLinkClass:'expanded', isExpanded:{2} }});
                                                    }});";
        public string CollapsableBoxStartUpScriptID = "CollapsableBoxScript";
        public string CollapsableBoxHeaderID = "Header";
        public string CollapsableBoxBodyID = "Body";
        public string CollapsableBoxHeaderCssClass = "header";
        public string CollapsableBoxBodyCssClass = "body";
        public string CollapsableBoxFooterCssClass = "footer";
    }
}
