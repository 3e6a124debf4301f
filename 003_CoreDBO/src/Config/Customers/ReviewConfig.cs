/*
 * Supplies review captions: a Details tab title, a message caption, and a field label table that
 * the constructor builds and FieldStrings exposes. XmlConfigProvider and ReviewConfig.xml are
 * named by the attribute.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.Customers
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Customers/ReviewConfig.xml")]
	public class ReviewConfig : norteNia.Core.Config.Constants.Config<ReviewConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string DetailsTabTitle = "Details";
		public string ReviewMessage = "Message";


        public ReviewConfig()
		{
			fieldStrings.Add("Text", "Text");
			fieldStrings.Add("Author", "Author");
			fieldStrings.Add("CreationDate", "Creation Date");
			// ShortText shares the label 'Text' with the Text key.
			fieldStrings.Add("ShortText", "Text");
			fieldStrings.Add("Product", "Product");
			// Product, Product.Title and Product.ProductID are three keys that all show 'Product'.
			fieldStrings.Add("Product.Title", "Product");
			fieldStrings.Add("Product.ProductID", "Product");
		}
	}
}
