/*
 * Holds display text for auto-completion keyword screens: a field-label map keyed by property name
 * and four tab titles, bound to an XML file through the ConfigProvider path template.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.AutoCompletionKeywords
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/AutoCompletionKeywords/AutoCompletionKeywordConfig.xml")]
    public class AutoCompletionKeywordConfig : Config<AutoCompletionKeywordConfig>, IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        /// <summary>
        /// Exposed both directly and through FieldStrings; both refer to one instance.
        /// </summary>
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();
        public string DetailsTabTitle = "Details";
        public string CategoriesTabTitle = "Categories";
        public string ContentPagesTabTitle = "Content Pages";
        public string ProductsTabTitle = "Products";

        public AutoCompletionKeywordConfig()
        {
            // Only Text and Enabled get default labels.
            fieldStrings.Add("Text", "Text");
            fieldStrings.Add("Enabled", "Enabled");
        }
    }
}
