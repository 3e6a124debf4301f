/*
 * Gives manufacturer entities a details tab title and labels for their contact fields. The
 * constructor fills the dictionary that FieldStrings returns.
 */
namespace Core.DBO.Config.Products
{
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Products/ManufacturerConfig.xml")]
    public class ManufacturerConfig : norteNia.Core.Config.Constants.Config<ManufacturerConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string DetailsTabTitle = "Details";

        /// <summary>
        /// The six keys are all bare field names with no dotted paths, so lookups through related
        /// objects find no label here.
        /// </summary>
        public ManufacturerConfig()
        {
            fieldStrings.Add("Title", "Title");
            fieldStrings.Add("ContactName", "Contact Name");
            fieldStrings.Add("ContactPhone", "Contact Phone");
            fieldStrings.Add("Email", "Email");
            fieldStrings.Add("Url", "Url");
            fieldStrings.Add("Notes", "Notes");
        }
    }
}
