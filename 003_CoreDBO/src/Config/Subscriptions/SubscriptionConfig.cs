/*
 * Holds the display text for the subscription entity: labels for title, description and the entity
 * itself, plus five tab titles for details, categories, content pages, products and customers. The
 * class attribute pairs it with XmlConfigProvider.
 */
using System.ComponentModel;
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Subscriptions
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Subscriptions/SubscriptionConfig.xml")]
	public class SubscriptionConfig : norteNia.Core.Config.Constants.Config<SubscriptionConfig>, IBaseEntityConfig
	{
		/// <summary>
		/// This constant is used as both the key and the label in the constructor, so the entity's
		/// own label is found under it.
		/// </summary>
		public const string SubscriptionKey = "Subscription";

        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string DetailsTabTitle = "Details";
        public string CategoriesTabTitle = "Categories";
        public string ContentPagesTabTitle = "Content Pages";
        public string ProductsTabTitle = "Products";
        public string CustomersTabTitle = "Customers";

		public SubscriptionConfig()
		{
			fieldStrings.Add("Title", "Title");
			fieldStrings.Add("Description", "Description");
			// Both arguments are SubscriptionKey, so the label stays equal to the key.
			fieldStrings.Add(SubscriptionKey, SubscriptionKey);
		}
    }
}
