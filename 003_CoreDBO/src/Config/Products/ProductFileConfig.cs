/*
 * Labels the fields of a product file and provides an entity title. The constructor fills the
 * dictionary that FieldStrings returns.
 */
namespace Core.DBO.Config.Products
{
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Products/ProductFileConfig.xml")]
    public class ProductFileConfig : norteNia.Core.Config.Constants.Config<ProductFileConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string EntityTitle = "Product File";

        public ProductFileConfig()
        {
            // FileName is shown as File, and the parent product is keyed by the bare ProductID
            // with the label Product.
            fieldStrings.Add("FileName", "File");
            fieldStrings.Add("Title", "Title");
            fieldStrings.Add("IsPreview", "Is Preview");            
            fieldStrings.Add("ProductID", "Product");
        }
    }
}
