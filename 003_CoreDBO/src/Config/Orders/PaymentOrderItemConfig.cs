/*
 * Defines two label sets for items in an order. PaymentOrderItemConfig adds text for order totals
 * and averages. ProductKitAssemblyItemConfig holds only a key-to-label dictionary that mostly
 * repeats the first class's entries. In both classes, Description is shown as Summary and
 * IsDigital as Is Downloadable.
 */
namespace Core.DBO.Config.Orders
{
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Orders/PaymentOrderItemConfig.xml")]
    public class PaymentOrderItemConfig : norteNia.Core.Config.Constants.Config<PaymentOrderItemConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string EntityTitle = "Order Item";
        /// <summary>
        /// These four strings label aggregate figures (count, total price, total VAT and average
        /// price) and are not dictionary entries, so FieldStrings does not return them.
        /// </summary>
        public string TotalOrderCount = "Total Order Count";
        public string TotalOrderAmount = "Total Order Price";
        public string TotalOrderVat = "Total Order VAT";
        public string AverageOrderAmount = "Average Order Price";

        public string DetailsTabTitle = "Details";

        public PaymentOrderItemConfig()
        {
            fieldStrings.Add("Reference", "Reference");
            fieldStrings.Add("Title", "Title");
            fieldStrings.Add("Description", "Summary");
            fieldStrings.Add("Quantity", "Quantity");
            fieldStrings.Add("Price", "Price");
            fieldStrings.Add("DiscountAmount", "Discount Price");
            fieldStrings.Add("IsDigital", "Is Downloadable");
            fieldStrings.Add("IncludeVAT", "Include VAT");
            // The product is keyed by the dotted path Product.ProductID here, whereas the kit
            // assembly class below uses the bare key ProductID for the same label.
            fieldStrings.Add("Product.ProductID", "Product");
        }
    }

    /// <summary>
    /// The attribute names the same XML path as PaymentOrderItemConfig above.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Orders/PaymentOrderItemConfig.xml")]
    public class ProductKitAssemblyItemConfig : norteNia.Core.Config.Constants.Config<ProductKitAssemblyItemConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        /// <summary>
        /// The constructor adds the same keys as PaymentOrderItemConfig except that it has no
        /// DiscountAmount entry and keys the product as bare ProductID.
        /// </summary>
        public ProductKitAssemblyItemConfig()
        {
            fieldStrings.Add("Reference", "Reference");
            fieldStrings.Add("Title", "Title");
            fieldStrings.Add("Description", "Summary");
            fieldStrings.Add("Quantity", "Quantity");
            fieldStrings.Add("Price", "Price");
            fieldStrings.Add("IsDigital", "Is Downloadable");
            fieldStrings.Add("IncludeVAT", "Include VAT");
            fieldStrings.Add("ProductID", "Product");
        }
    }
}
