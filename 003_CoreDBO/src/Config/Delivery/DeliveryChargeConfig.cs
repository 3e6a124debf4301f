/*
 * Gives the wording for delivery charge pages: tab and page titles, new, view and edit captions,
 * and a table of field labels filled in the constructor and returned by FieldStrings. The
 * attribute points XmlConfigProvider at DeliveryChargeConfig.xml.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.DBO.Config.Delivery
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Delivery/DeliveryChargeConfig.xml")]
	public class DeliveryChargeConfig : norteNia.Core.Config.Constants.Config<DeliveryChargeConfig>, norteNia.DAL.BusinessObjects.IBaseEntityConfig
	{
        public norteNia.Core.Config.ExtendedDictionary<string, string> FieldStrings
        {
            get
            {
                return fieldStrings;
            }
        }
		public norteNia.Core.Config.ExtendedDictionary<string, string> fieldStrings = new norteNia.Core.Config.ExtendedDictionary<string, string>();

		public string DetailsTabTitle = "Details";
		public string NewDeliveryCharge = "New delivery charge";
		public string ViewDeliveryCharge = "View delivery charge";
		public string EditDeliveryCharge = "Edit delivery charge";
		public string DeliveryChargePageTitle = "Delivery Charge";


        public DeliveryChargeConfig()
		{
			// The start and end price labels sit beside a separate Interval key, and all three are
			// distinct entries.
			fieldStrings.Add("IntervalStartPrice", "Start Price");
			fieldStrings.Add("IntervalEndPrice", "End Price");
			fieldStrings.Add("Price", "Price");
			fieldStrings.Add("Interval", "Interval");
			// The dotted key gets 'Delivery Method' with a space, while the bare DeliveryMethod
			// key keeps the text without one.
			fieldStrings.Add("DeliveryMethod.Name", "Delivery Method");
			fieldStrings.Add("DeliveryMethod", "DeliveryMethod");
		}
	}
}
