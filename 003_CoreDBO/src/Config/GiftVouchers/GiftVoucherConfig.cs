/*
 * Labels gift voucher screens with two tab captions and a table of field labels. Almost every key
 * is a Product-prefixed path, so labels are looked up by paths through Product. Only Enabled is
 * keyed at the top level. The constructor fills the table and FieldStrings returns it, and
 * XmlConfigProvider and GiftVoucherConfig.xml are named by the attribute.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.GiftVouchers
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/GiftVouchers/GiftVoucherConfig.xml")]
	public class GiftVoucherConfig : norteNia.Core.Config.Constants.Config<GiftVoucherConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        /// <summary>
        /// Returns the field's current instance on each call, without copying it.
        /// </summary>
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string Details = "Details";
		public string RelatedCategories = "Related Categories";


        public GiftVoucherConfig()
		{
			fieldStrings.Add("Product.Title", "Title");
			fieldStrings.Add("Product.Summary", "Summary");
			fieldStrings.Add("Product.Description", "Description");
			fieldStrings.Add("Product.Reference", "Reference");
			fieldStrings.Add("Product.Quantity", "Quantity");
			fieldStrings.Add("Product.Price", "Price");
			fieldStrings.Add("Product.Url", "Url");
			fieldStrings.Add("Product.MetaTitle", "Meta Title");
			fieldStrings.Add("Product.MetaKeywords", "Meta Keywords");
			fieldStrings.Add("Product.MetaDescription", "Meta Description");
			fieldStrings.Add("Product.Featured", "Featured");
			fieldStrings.Add("Product.SpecialOffer", "Special Offer");
			fieldStrings.Add("Product.OutOfStock", "Out Of Stock");
			fieldStrings.Add("Product.ConstantStockLevel", "Constant Stock Level");
			fieldStrings.Add("Product.IncludeVAT", "Include VAT");
			fieldStrings.Add("Product.SubscriptionOnly", "Available for Subscribers Only");
			// GoogleBaseID keeps its key text unchanged as the label.
			fieldStrings.Add("Product.GoogleBaseID", "GoogleBaseID");
			fieldStrings.Add("Product.BoughtCount", "Number of Purchased Items");
			fieldStrings.Add("Product.AverageRating", "Average Rating");
			fieldStrings.Add("Enabled", "Enabled");
		}
	}
}
