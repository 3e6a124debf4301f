/*
 * A single string setting, ActiveViewStateKey, read through XmlConfigProvider from
 * Config/EntityTabItemConfig.xml.
 */
using System.Xml.Serialization;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.Controls.Collections.Config
{
    [XmlRoot("config")]
    [ConfigProvider(typeof(XmlConfigProvider), "Config/EntityTabItemConfig.xml")]
    public class EntityTabItemConfig : Config<EntityTabItemConfig>
    {
        public string ActiveViewStateKey = "Active";
    }
}
