/*
 * Holds the display text for product kits: four section titles, a category filter title and a
 * dictionary of labels. Every dictionary key is a path under Product, so the labels describe the
 * product fields reached from a kit rather than fields on the kit itself.
 */
namespace Core.DBO.Config.ProductKits
{
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/ProductKits/ProductKitConfig.xml")]
    public class ProductKitConfig : norteNia.Core.Config.Constants.Config<ProductKitConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        /// <summary>
        /// These strings and CategoryFilterTitle are public fields with default text. Unlike the
        /// other classes, their names carry no TabTitle suffix.
        /// </summary>
        public string Details = "Details";
        public string RelatedCategories = "Related Categories";
        public string KitItemsCategories = "Kit items Categories";
        public string Items = "Items";

        public string CategoryFilterTitle = "Category";

        public ProductKitConfig()
        {
            // Keys must keep the Product. prefix to match lookups. Most labels mirror
            // ProductConfig, except that Product.Price is shown as Base Price.
            fieldStrings.Add("Product.Title", "Title");
            fieldStrings.Add("Product.Summary", "Summary");
            fieldStrings.Add("Product.Description", "Description");
            fieldStrings.Add("Product.Reference", "Reference");
            fieldStrings.Add("Product.Quantity", "Quantity");
            fieldStrings.Add("Product.Price", "Base Price");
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
            fieldStrings.Add("Product.GoogleBaseID", "GoogleBaseID");
            fieldStrings.Add("Product.BoughtCount", "Number of Purchased Items");
            fieldStrings.Add("Product.AverageRating", "Average Rating");
        }
    }
}
