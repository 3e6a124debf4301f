/*
 * Holds the display labels for a category entity: single labels as public string fields, and a
 * table of labels keyed by field name that the constructor fills. The ConfigProvider attribute
 * ties the class to XmlConfigProvider and a CategoryConfig.xml path under Entity/Categories.
 * FieldStrings hands out the same table the constructor fills.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.Categories
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Categories/CategoryConfig.xml")]
	public class CategoryConfig : norteNia.Core.Config.Constants.Config<CategoryConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        /// <summary>
        /// Returns the public fieldStrings instance itself rather than a copy, so changes made
        /// through either name are seen by both.
        /// </summary>
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		/// <summary>
		/// Field initializers run before the constructor body, so the table already exists when the
		/// Add calls below run.
		/// </summary>
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string CreationDate = "Creation Date";
		public string LastModifyDate = "Last Modify Date";
		public string SaveToMediaLibrary = "Save To Media Library";
		public string MediaCategory = "Media Category";
		public string Image = "Image";
		public string DetailsTabTitle = "Details";
		public string RelatedProductsTabTitle = "Related Products";


        public CategoryConfig()
		{
			fieldStrings.Add("Name", "Name");
            fieldStrings.Add("MetaTitle", "Meta Title");
			fieldStrings.Add("MetaKeywords", "Meta Keywords");
			fieldStrings.Add("MetaDescription", "Meta Description");
			fieldStrings.Add("Url", "Url");
			fieldStrings.Add("SubscriptionOnly", "Available for Subscribers Only");
			fieldStrings.Add("Enabled", "Enabled");
			fieldStrings.Add("Image.Title", "Title");
			fieldStrings.Add("Image.FileName", "File Name");
			// ParentCategory and ParentCategory.Name are two separate keys, and both show the text
			// 'Category'.
			fieldStrings.Add("ParentCategory", "Category");
			fieldStrings.Add("ParentCategory.Name", "Category");
		}
	}
}
