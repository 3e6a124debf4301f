/*
 * Gives supplier entities a details tab title and labels for their contact and stock period
 * fields. The constructor fills the dictionary that FieldStrings returns.
 */
namespace Core.DBO.Config.Products
{
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Products/SupplierConfig.xml")]
    public class SupplierConfig : norteNia.Core.Config.Constants.Config<SupplierConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string DetailsTabTitle = "Details";

        public SupplierConfig()
        {
            fieldStrings.Add("Title", "Title");
            fieldStrings.Add("ContactName", "Contact Name");
            fieldStrings.Add("ContactPhone", "Contact Phone");
            fieldStrings.Add("Email", "Email");
            fieldStrings.Add("Notes", "Notes");
            fieldStrings.Add("Url", "Url");
            // StockPeriod is added both bare and as the dotted StockPeriod.Name, with the same
            // label, as in ProductConfig.
            fieldStrings.Add("StockPeriod", "Stock Period");
            fieldStrings.Add("StockPeriod.Name", "Stock Period");
        }
    }
}
