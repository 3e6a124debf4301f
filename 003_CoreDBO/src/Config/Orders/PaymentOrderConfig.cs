/*
 * Provides the display text for payment orders: an entity title, a details tab title, an items
 * title and a key-to-label dictionary. The dictionary covers the order's own identifiers and
 * amounts, status and payment type in both dotted and bare form, and customer profile fields
 * reached through dotted paths.
 */
namespace Core.DBO.Config.Orders
{
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Orders/PaymentOrderConfig.xml")]
    public class PaymentOrderConfig : norteNia.Core.Config.Constants.Config<PaymentOrderConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string EntityTitle = "Order";
        public string DetailsTabTitle = "Details";
        public string OrderItemsTitle = "Items";

        public PaymentOrderConfig()
        {
            // The identifier keys come first, then the contact email. The Order ID label stands
            // apart from the Transaction ID label.
            fieldStrings.Add("PaymentOrderID", "Order ID");

            fieldStrings.Add("TransactionID", "Transaction ID");
            fieldStrings.Add("Email", "Email");

            // Each money field has its own label, and Total and Grand Total are distinct entries,
            // so a screen can show both figures without them sharing text.
            fieldStrings.Add("Total", "Total");
            fieldStrings.Add("Discount", "Discount");
            fieldStrings.Add("GiftVouchersAmount", "Gift Vouchers Amount");
            fieldStrings.Add("DeliveryChargesPrice", "Delivery Charges");
            fieldStrings.Add("VAT", "VAT");
            fieldStrings.Add("PostedDate", "Posted Date");
            fieldStrings.Add("GrandTotal", "Grand Total");

            // PaymentOrderStatus and PaymentType are each added as a dotted .Name key and as a
            // bare key with identical labels.
            fieldStrings.Add("PaymentOrderStatus.Name", "Status");
            fieldStrings.Add("PaymentOrderStatus", "Status");

            fieldStrings.Add("PaymentType.Name", "Payment Method");
            fieldStrings.Add("PaymentType", "Payment Method");

            // Customer details are keyed by paths through CustomerProfile, up to three levels deep
            // for the town, as in CustomerProfile.Town.Name. The key must match the full path
            // exactly.
            fieldStrings.Add("CustomerProfile.FirstName", "First Name");
            fieldStrings.Add("CustomerProfile.LastName", "Last Name");
            fieldStrings.Add("CustomerProfile.Address", "Address Line 1");
            fieldStrings.Add("CustomerProfile.Address2", "Address Line 2");
            fieldStrings.Add("CustomerProfile.Town.Name", "Town");
            fieldStrings.Add("CustomerProfile.Postcode", "Postcode");
            fieldStrings.Add("CustomerProfile.Phone", "Phone");
            fieldStrings.Add("CustomerProfile.Mobile", "Mobile");
            fieldStrings.Add("CustomerProfile.Fax", "Fax");
            // DeliveryCharge is a separate key from DeliveryChargesPrice, and each has its own
            // label.
            fieldStrings.Add("DeliveryCharge", "Delivery Charge");
        }
    }
}
