/*
 * Holds the display text for attribute entity screens: a map from property paths to labels, plus
 * two standalone captions. The ConfigProvider attribute ties the class to an XML file through a
 * path template, and the constructor seeds the map with default labels.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Attributes
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Attributes/AttributeConfig.xml")]
    public class AttributeConfig : Config<AttributeConfig>, IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        /// <summary>
        /// FieldStrings returns this same object, so edits made through either name change one
        /// shared map.
        /// </summary>
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();
        public string AttributeValues = "Attribute values";
        public string RelatedCategories = "Related Categories";

        public AttributeConfig()
        {
            fieldStrings.Add("Name", "Name");
            fieldStrings.Add("Description", "Description");
            fieldStrings.Add("IsCustomerAttribute", "Used as Advanced Filter");
            fieldStrings.Add("ParentAttribute.Name", "Parent");
            // AdvancedFilterKey is a const, so it can be used here before its declaration, and
            // callers can use it to look this entry up.
            fieldStrings.Add(AdvancedFilterKey, "Advanced Filter");
        }

        public const string AdvancedFilterKey = "AdvancedFilter";
    }
}
