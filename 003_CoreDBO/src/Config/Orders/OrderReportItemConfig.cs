/*
 * Holds the labels for order report items, with four tab titles for the statistics views. Its
 * dictionary covers the order's own fields, the related status, payment type and customer role by
 * dotted path, and bare forms of some of those keys.
 */
namespace Core.DBO.Config.Orders
{
    using norteNia.Core.Config;
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants.Providers;

    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Orders/OrderReportItemConfig.xml")]
    public class OrderReportItemConfig : norteNia.Core.Config.Constants.Config<OrderReportItemConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
    {
        public ExtendedDictionary<string, string> FieldStrings
        {
            get { return fieldStrings; }
        }

        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        /// <summary>
        /// These are public fields, not constants, so their default text can be reassigned on an
        /// instance.
        /// </summary>
        public string StatisticsTabTitles = "Statistics";
        public string ByStatusTabTitles = "By Status";
        public string ByCustomerRolesTabTitles = "By Customer Roles";
        public string ByMonthTabTitles = "By Month";

        public OrderReportItemConfig()
        {
            fieldStrings.Add("PostedDate", "Posted Date");
            fieldStrings.Add("Email", "Email");
            fieldStrings.Add("Status.Name", "Status");
            fieldStrings.Add("PaymentType.Name", "Payment Method");

            // These bare keys repeat the labels of the dotted keys above: Status and PaymentType
            // map to the same text as Status.Name and PaymentType.Name.
            fieldStrings.Add("Status", "Status");
            fieldStrings.Add("PaymentType", "Payment Method");
            fieldStrings.Add("GrandTotal", "Total");
            fieldStrings.Add("VAT", "VAT");

            // CustomerRole is labelled only through the dotted key. A lookup by the bare name
            // CustomerRole finds no entry here.
            fieldStrings.Add("CustomerRole.Name", "Customer Role");
        }
    }
}
