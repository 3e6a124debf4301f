/*
 * Holds page titles and page headers for the storefront pages as public string fields of a
 * Config<MetaDataConfig> subclass. Each field's starting text is in its initializer. The
 * ConfigProvider attribute pairs the class with XmlConfigProvider and an XML path. Most pages have
 * a Header and a Title field with identical starting text. Keeping them as two fields lets each be
 * set independently. There is no shared state or call order.
 */
namespace Core.Web.Constants.UI
{
    using norteNia.Core.Config.Attributes;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Config.Constants.Providers;

    /// <summary>
    /// Gives XmlConfigProvider this path string, with the #{c} token left as written, for the
    /// Config&lt;MetaDataConfig&gt; base to use.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Web/MetaDataConfig.xml")]
    public class MetaDataConfig : Config<MetaDataConfig>
    {

        /// <summary>
        /// Home, About us, Register and Contact us have only a Title field in this class, with no
        /// Header counterpart.
        /// </summary>
        public string HomeTitle = "Home";

        public string AboutUsTitle = "About us";

        public string RegisterTitle = "Register";

        public string ContactUsTitle = "Contact us";

        /// <summary>
        /// Header and Title start with the same text. Changing one field leaves the other at its
        /// own value.
        /// </summary>
        public string CheckoutHeader = "Checkout";
        public string CheckoutTitle = "Checkout";

        public string ProfileHeader = "Profile";
        public string ProfileTitle = "Profile";

        public string WishListHeader = "Wish List";
        public string WishListTitle = "Wish List";

        public string SitemapTitle = "Site Map";
        /// <summary>
        /// The &amp; in this title and in TermsAndConditionsTitle is stored raw; nothing in this
        /// class encodes it for HTML output.
        /// </summary>
        public string DeliveryAndReturnsTitle = "Delivery & Returns";
        public string PrivacyPolicyTitle = "Privacy Policy";
        public string TermsAndConditionsTitle = "Terms & Conditions";
        public string SiteSecurityTitle = "Site Security";
        public string PartnerLinksTitle = "Partner Links";

        public string BasketHeader = "Basket";
        public string BasketTitle = "Basket";

        public string ConfirmPersonalDetailsHeader = "Confirm personal details";
        public string ConfirmPersonalDetailsTitle = "Confirm personal details";

        public string ConfirmOrderHeader = "Confirm order";
        public string ConfirmOrderTitle = "Confirm order";

        public string SelectPaymentMethodTitle = "Select payment method";
        public string SelectPaymentMethodHeader = "Select payment method";

        public string ThankYouTitle = "Thank you";
        public string ThankYouHeader = "Thank you";

        public string OrderHistoryTitle = "Order history";
        public string OrderHistoryHeader = "Order history";

        public string OrderDetailsTitle = "Order details";
        public string OrderDetailsHeader = "Order details";

        public string PaymentByAccountHeader = "Payment by Account";
        public string PaymentByAccountTitle = "Payment by Account";

        public string ChooseSubscriptionTitle = "Choose subscription";
        public string ChooseSubscriptionHeader = "Choose subscription";

        /// <summary>
        /// These subscription payment fields start with the same text as SelectPaymentMethodTitle
        /// and SelectPaymentMethodHeader, but they are separate fields. They can differ from the
        /// ordinary checkout step without touching it.
        /// </summary>
        public string SelectPaymentForSubscriptionMethodTitle = "Select payment method";
        public string SelectPaymentForSubscriptionMethodHeader = "Select payment method";

        public string PaymentForSubscriptionHeader = "Payment";
        public string PaymentForSubscriptionTitle = "Payment";

        /// <summary>
        /// The error page has only a Header field here, with no matching Title.
        /// </summary>
        public string ErrorPageHeader = "Error Page";

        public string LoginTitle = "Login";
        public string LoginHeader = "Login";

        public string SearchResultsTitle = "Search Results";
        public string SearchResultsHeader = "Search Results";

        public string QuickSearchHeader = "Quick Search";
        public string QuickSearchTitle = "Quick Search";

        public string AdvancedSearchHeader = "Advanced Search";
        public string AdvancedSearchTitle = "Advanced Search";

        public string SendLinkToFriendTitle = "Send Link to a Friend";
        public string SendLinkToFriendHeader = "Send Link to a Friend";

        public string RegistrationCompletedTitle = "Registration completed";
        public string RegistrationCompletedHeader = "Registration completed";

        public string RegistrationTitle = "Registration";
        public string RegistrationHeader = "Registration";

        public string AuthorizationTitle = "Authorization";
        public string AuthorizationHeader = "Authorization";

        /// <summary>
        /// The Header and Title names do not say so, but the page label is "Products compare" in
        /// both; as with the other pairs, either can be changed alone.
        /// </summary>
        public string CompareHeader = "Products compare";
        public string CompareTitle = "Products compare";
    }
}
