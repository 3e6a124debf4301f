/*
 * Supplies labels for a most-popular category listing: one tab title string and a keyed table of
 * column labels, built in the constructor and returned through FieldStrings. The ConfigProvider
 * attribute points XmlConfigProvider at a MostPopularCategoryConfig.xml path.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.Categories
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Categories/MostPopularCategoryConfig.xml")]
    public class MostPopularCategoryConfig : norteNia.Core.Config.Constants.Config<MostPopularCategoryConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        /// <summary>
        /// Hands back the fieldStrings object itself, so if the public field is reassigned, this
        /// property returns the new table.
        /// </summary>
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
        public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string MostPopularTabTitles = "Most Popular";


        public MostPopularCategoryConfig()
		{
			 // Unlike CategoryConfig, the date labels live in this table, and LastModifyDate is
			 // shown as 'Modify Date'.
			 fieldStrings.Add("Name", "Name");
			 fieldStrings.Add("CreationDate", "Creation Date");
			 fieldStrings.Add("LastModifyDate", "Modify Date");
			 fieldStrings.Add("MetaTitle", "Meta Title");
			 fieldStrings.Add("MetaDescription", "Meta Description");
			 fieldStrings.Add("MetaKeywords", "Meta Keywords");
			 fieldStrings.Add("Enabled", "Enabled");
			 fieldStrings.Add("SubscriptionOnly", "Available for subscribers only");
			 fieldStrings.Add("BoughtProductsCount", "Bought Products");
		}
	}
}
