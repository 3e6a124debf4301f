/*
 * Holds the display text for subscription offers: labels for the offer's length and for product
 * fields reached through Product, a details tab title, and headings for new, edit and view. It
 * also has a reference format string. The class attribute pairs it with XmlConfigProvider.
 */
using System.ComponentModel;
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Config.Subscriptions
{
	[ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Entity/Subscriptions/SubscriptionOfferConfig.xml")]
	public class SubscriptionOfferConfig : norteNia.Core.Config.Constants.Config<SubscriptionOfferConfig>, IBaseEntityConfig
    {
		public const string SubscriptionOfferKey = "SubscriptionOffer";

        public ExtendedDictionary<string, string> FieldStrings { get { return fieldStrings; } }
        public ExtendedDictionary<string, string> fieldStrings = new ExtendedDictionary<string, string>();

        public string DetailsTabTitle = "Details";
        /// <summary>
        /// This is a composite format string with two slots. For example, string.Format with 12 and
        /// 3 gives Subscr_12-3.
        /// </summary>
        public string ReferenceTemplate = "Subscr_{0}-{1}";
        public string NewSubscriptionOffer = "New Subscription Offer";
        public string EditSubscriptionOffer = "Edit Subscription Offer";
        public string ViewSubscriptionOffer = "View Subscription Offer";

        public SubscriptionOfferConfig()
        {
            // Title, description and price come through the offer's Product, so their keys are
            // dotted paths.
            fieldStrings.Add("Product.Title", "Title");
            fieldStrings.Add("Product.Description", "Description");
            fieldStrings.Add("Length", "Length in days");
            fieldStrings.Add("Product.Price", "Price");
            // Unlike SubscriptionConfig, the label here differs from the key constant and reads
            // Subscription Offer.
            fieldStrings.Add(SubscriptionOfferKey, "Subscription Offer");
        }
    }
}
