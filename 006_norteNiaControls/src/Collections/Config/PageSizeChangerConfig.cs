/*
 * Default settings for a page-size selector: a CSS class, the size choices, and a separate value
 * of 10000 that is larger than every listed size.
 */
using System.Xml.Serialization;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Collections.Config
{
    [XmlRoot("config")]
    [ConfigProvider(typeof(XmlConfigProvider), "Config/PageSizeChangerConfig.xml")]
    public class PageSizeChangerConfig : Config<PageSizeChangerConfig>
    {
        public string CssClass = "select-50";
        public int AllItemValue = 10000;
        public int[] AvailableSizes = new int[] { 5, 10, 15, 20, 50, 100 };
    }
}
