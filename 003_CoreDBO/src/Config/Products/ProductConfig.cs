/*
 * Holds the display text for products: the entity title, the category and attribute titles, nine
 * tab titles, labels for the import form and the category actions, and a key-to-label dictionary.
 * The dictionary covers the product's own fields, with related product type, stock period,
 * manufacturer and supplier added in both bare and dotted form. CategoryKey is public so that
 * other code can use the same key that the constructor adds.
 */
namespace Core.DBO.Config.Products
{
    using System;
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Products/ProductConfig.xml")]
    public class ProductConfig : norteNia.Core.Config.Constants.Config<ProductConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        /// <summary>
        /// CategoryKey is a constant, while the strings around it are instance fields whose default
        /// text can be reassigned.
        /// </summary>
        public string EntityTitle = "Product";
        public const string CategoryKey = "Category";
        public string Categories = "Categories";
        public string Attributes = "Attributes";

        public string DetailsTabTitle = "Details";
        public string RelatedAttributesTabTitle = "Related Attributes";
        public string RelatedCategoriesTabTitle = "Related Categories";
        public string RelatedProductsTabTitle = "Related Products";
        public string ByTypesTabTitle = "By Types";
        public string ByManufacturersTabTitle = "By Manufacturers";
        public string BoughtProductsTabTitle = "Bought Products";
        /// <summary>
        /// The Import and Utilities tab titles sit with the other tabs, and the strings below label
        /// the import form and the category actions.
        /// </summary>
        public string ProductImportTabTitle = "Import";
        public string ProductUtilitiesTabTitle = "Utilities";

        public string File = "File";
        public string IgnoreErrors = "Ignore Errors";
        public string OverrideExisting = "Override Existing";
        public string NewCategory = "New category";
        public string ViewCategory = "View category";
        public string EditCategory = "Edit category";

        public ProductConfig()
        {
            // The product's own fields use bare keys. Booleans such as Featured and OutOfStock get
            // readable labels like Out of Stock.
            fieldStrings.Add("Title", "Title");
            fieldStrings.Add("Summary", "Summary");
            fieldStrings.Add("Description", "Description");
            fieldStrings.Add("Reference", "Reference");
            fieldStrings.Add("Quantity", "Quantity");
            fieldStrings.Add("Price", "Price");
            fieldStrings.Add("Url", "Url");
            fieldStrings.Add("MetaTitle", "Meta Title");
            fieldStrings.Add("MetaKeywords", "Meta Keywords");
            fieldStrings.Add("MetaDescription", "Meta Description");
            fieldStrings.Add("Featured", "Featured");
            fieldStrings.Add("SpecialOffer", "Special Offer");
            fieldStrings.Add("OutOfStock", "Out of Stock");
            fieldStrings.Add("ConstantStockLevel", "Constant Stock Level");
            fieldStrings.Add("IncludeVAT", "Include VAT");
            fieldStrings.Add("SubscriptionOnly", "Available for Subscribers Only");
            fieldStrings.Add("GoogleBaseID", "Google Base ID");
            fieldStrings.Add("BoughtCount", "Number of Purchased Items");
            fieldStrings.Add("AverageRating", "Average Rating");

            // ProductType and StockPeriod are each added as a dotted .Name key and a bare key
            // sharing one label. The labels read Model Type, so key and label names differ.
            fieldStrings.Add("ProductType.Name", "Model Type");
            fieldStrings.Add("ProductType", "Model Type");

            fieldStrings.Add("StockPeriod.Name", "Stock Period");
            fieldStrings.Add("StockPeriod", "Stock Period");
            // Manufacturer and Supplier are paired with dotted .Title keys instead of .Name, and
            // each pair shares one label.
            fieldStrings.Add("Manufacturer", "Manufacturer");
            fieldStrings.Add("Manufacturer.Title", "Manufacturer");
            fieldStrings.Add("Supplier", "Supplier");
            fieldStrings.Add("Supplier.Title", "Supplier");
            // CategoryKey is both key and label, so Category maps to Category.
            fieldStrings.Add(CategoryKey, CategoryKey);
        }
    }
}
