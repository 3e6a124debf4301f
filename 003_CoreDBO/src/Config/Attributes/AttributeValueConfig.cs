/*
 * Holds display labels for attribute value fields, keyed by property path, bound to an XML file
 * through the ConfigProvider attribute; the constructor seeds two defaults.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Attributes
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Attributes/AttributeValueConfig.xml")]
    public class AttributeValueConfig : Config<AttributeValueConfig>, IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public AttributeValueConfig()
        {
            fieldStrings.Add("Value", "Value");
            // Keys can be dotted paths into a related object, here the parent value's Value.
            fieldStrings.Add("ParentValue.Value", "Parent Value");
        }
    }
}
