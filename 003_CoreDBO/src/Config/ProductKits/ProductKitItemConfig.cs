/*
 * Labels the fields of a product kit item (the product, category, kit, title, price, quantity and
 * default flag) and adds an extra key for a category filter. FieldStrings returns the dictionary
 * that the constructor fills.
 */
namespace Core.DBO.Config.ProductKits
{
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/ProductKits/ProductKitItemConfig.xml")]
    public class ProductKitItemConfig : norteNia.Core.Config.Constants.Config<ProductKitItemConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();
        /// <summary>
        /// CategoryKey's value is CategoryFilter, not Category. Both the CategoryFilter key and the
        /// plain Category key receive the label Category in the constructor.
        /// </summary>
        public const string CategoryKey = "CategoryFilter";

        public ProductKitItemConfig()
        {
            fieldStrings.Add("Product", "Product");
            fieldStrings.Add("Category", "Category");
            fieldStrings.Add("Kit", "Kit");
            fieldStrings.Add("Title", "Title");
            fieldStrings.Add("Price", "Price");
            fieldStrings.Add("Quantity", "Quantity");
            fieldStrings.Add("IsDefault", "Default");
            fieldStrings.Add(CategoryKey, "Category");
        }
    }
}
