/*
 * Holds text for discount code screens: captions for discount categories, products and customers,
 * matching tab titles, and a field label table. The constructor fills that table and FieldStrings
 * returns it. The attribute names XmlConfigProvider with DiscountCodeConfig.xml.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using System;

namespace Core.DBO.Config.Discount
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Discount/DiscountCodeConfig.xml")]
	public class DiscountCodeConfig : norteNia.Core.Config.Constants.Config<DiscountCodeConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string DiscountCategories = "Discount Categories";
		public string DiscountProducts = "Discount Products";
		public string DiscountCustomers = "Discount Customers";
		public string DetailsTabTitle = "Details";
		public string CategoriesTabTitle = "Categories";
		public string ProductsTabTitle = "Products";
		public string CustomersTabTitle = "Customers";


        public DiscountCodeConfig()
		{
			fieldStrings.Add("Code", "Code");
			fieldStrings.Add("ExpiryDate", "Expiry Date");
			// The Single key is shown as 'Can Only Be Used Once', a label that says more than the
			// key name does.
			fieldStrings.Add("Single", "Can Only Be Used Once");
			fieldStrings.Add("Amount", "Amount");
			fieldStrings.Add("DiscountType.Name", "Discount Type");
			fieldStrings.Add("DiscountType", "Discount Type");
			// PercentableAmount is labelled 'Price', so its key and its text differ.
			fieldStrings.Add("PercentableAmount", "Price");
		}
	}
}
