/*
 * Defines the labels for content page screens: a Details tab title and a table of field labels
 * that the constructor fills and FieldStrings exposes. The attribute names XmlConfigProvider with
 * a ContentPageConfig.xml path under Entity/Content.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.Content
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Content/ContentPageConfig.xml")]
	public class ContentPageConfig : norteNia.Core.Config.Constants.Config<ContentPageConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        /// <summary>
        /// Returns the shared table instance rather than building a new one on each call.
        /// </summary>
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string DetailsTabTitle = "Details";


        public ContentPageConfig()
		{
			fieldStrings.Add("Title", "Title");
			fieldStrings.Add("Header", "Header");
			fieldStrings.Add("Content", "Content");
			fieldStrings.Add("MetaTitle", "Meta Title");
			fieldStrings.Add("MetaKeywords", "Meta Keywords");
			fieldStrings.Add("Reference", "Reference");
			fieldStrings.Add("MetaDescription", "Meta Description");
			fieldStrings.Add("Url", "Url");
			fieldStrings.Add("SubscriptionOnly", "Available for Subscribers Only");
			fieldStrings.Add("CanBeDeleted", "Can Be Deleted");
			// ParentContentPage and ParentContentPage.Title are distinct keys with the same label,
			// so either path text finds 'Parent Content Page'.
			fieldStrings.Add("ParentContentPage", "Parent Content Page");
			fieldStrings.Add("ParentContentPage.Title", "Parent Content Page");
		}
	}
}
