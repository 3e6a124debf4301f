/*
 * Supplies labels for product images, with strings for an upload tab and for saving to a media
 * library under a media category. The constructor fills the dictionary that FieldStrings returns.
 */
namespace Core.DBO.Config.Products
{
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Products/ProductImageConfig.xml")]
    public class ProductImageConfig : norteNia.Core.Config.Constants.Config<ProductImageConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        /// <summary>
        /// These four strings are public fields and not dictionary entries, so FieldStrings does
        /// not return them.
        /// </summary>
        public string Image = "Image";
        public string SaveToMediaLibrary = "Save to Media Library";
        public string MediaCategory = "Media Category";
        public string UploadTabTitle = "Upload";

        public ProductImageConfig()
        {
            // IsMain is labelled Use as Default Image, so the key and label wording differ.
            fieldStrings.Add("FileName", "File Name");
            fieldStrings.Add("Title", "Title");
            fieldStrings.Add("IsMain", "Use as Default Image");
        }
    }
}
