/*
 * Describes one navigation link (URL, title, CSS class and an optional image) and provides
 * ready-made entries for the site's standard pages. Each static property builds a fresh MenuEntry
 * on every read. It takes the URL from UrlBuilder and the title and CSS class from the current
 * metadata and CSS configuration. A caller may therefore change an entry's properties without
 * affecting what later reads return. Entries for content pages resolve their URL through a content
 * page key, and some entries also take an image path from the UI configuration.
 */
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Utility;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Web
{
    public class MenuEntry
    {
        /// <summary>
        /// Home sets no Image, so it stays null.
        /// </summary>
        public static MenuEntry Home
        {
            get
            {
                return new MenuEntry()
                {
                    Url = UrlBuilder.Home,
                    Title = MetaData.HomeTitle,
                    CssClass = Css.MenuHomeCssClass
                };
            }
        }

        public static MenuEntry Contact
        {
            get
            {
                // Contact is one of the entries that also takes an image, here the contact icon
                // path from the UI configuration.
                return new MenuEntry()
                {
                    Url = UrlBuilder.ContactUs,
                    Title = MetaData.ContactUsTitle,
                    CssClass = Css.MenuContactUsCssClass,
                    Image = Config<Core.Web.Constants.UI.UI>.Current.GlobalNavigationContact
                };
            }
        }

        public static MenuEntry Checkout
        {
            get
            {
                // The checkout link points at the personal-details confirmation URL, which makes
                // that step the entry point of checkout.
                return new MenuEntry()
                {
                    Url = UrlBuilder.ConfirmPersonalDetailsUrl,
                    Title = MetaData.CheckoutTitle,
                    CssClass = Css.MenuCheckoutCssClass,
                    Image = Config<Core.Web.Constants.UI.UI>.Current.GlobalNavigationCheckout
                };
            }
        }
        
        public static MenuEntry Profile
        {
            get
            {
                return new MenuEntry()
                {
                    Url = UrlBuilder.Profile,
                    Title = MetaData.ProfileTitle,
                    CssClass = Css.MenuProfileCssClass,
                    Image = Config<Core.Web.Constants.UI.UI>.Current.GlobalNavigationProfile
                };
            }
        }

        public static MenuEntry Sitemap
        {
            get
            {
                return new MenuEntry()
                {
                    Url = UrlBuilder.SiteMap,
                    Title = MetaData.SitemapTitle,
                    CssClass = Css.MenuSitemapCssClass
                };
            }
        }

        public static MenuEntry About
        {
            get
            {
                // Content pages get their URL from UrlBuilder.GetContentPageUrl with a
                // ContentPageManager key, and About is the only such entry with an image.
                return new MenuEntry()
                {
                    Url = UrlBuilder.GetContentPageUrl(ContentPageManager.AboutUs),
                    Title = MetaData.AboutUsTitle,
                    CssClass = Css.MenuAboutUsCssClass,
                    Image = Config<Core.Web.Constants.UI.UI>.Current.GlobalNavigationAbout
                };
            }
        }

        public static MenuEntry Basket
        {
            get
            {
                return new MenuEntry()
                {
                    Url = UrlBuilder.BasketUrl,
                    Title = MetaData.BasketTitle,
                    CssClass = Css.MenuBasketCssClass, 
                    Image = Config<Core.Web.Constants.UI.UI>.Current.GlobalNavigationBasket
                };
            }
        }

        public static MenuEntry DeliveryAndReturns
        {
            get
            {
                // Like the other content-page entries below it, DeliveryAndReturns sets no image.
                return new MenuEntry()
                {
                    Url = UrlBuilder.GetContentPageUrl(ContentPageManager.DeliveryAndReturns),
                    Title = MetaData.DeliveryAndReturnsTitle,
                    CssClass = Css.MenuDeliveryAndReturnsCssClass
                };
            }
        }

        public static MenuEntry PrivacyPolicy
        {
            get
            {
                return new MenuEntry()
                {
                    Url = UrlBuilder.GetContentPageUrl(ContentPageManager.PrivacyPolicy),
                    Title = MetaData.PrivacyPolicyTitle,
                    CssClass = Css.MenuPrivacyPolicyCssClass
                };
            }
        }

        public static MenuEntry TermsAndConditions
        {
            get
            {
                return new MenuEntry()
                {
                    Url = UrlBuilder.GetContentPageUrl(ContentPageManager.TermsAndConditions),
                    Title = MetaData.TermsAndConditionsTitle,
                    CssClass = Css.MenuTermsAndConditionsCssClass
                };
            }
        }

        public static MenuEntry SiteSecurity
        {
            get
            {
                return new MenuEntry()
                {
                    Url = UrlBuilder.GetContentPageUrl(ContentPageManager.SiteSecurity),
                    Title = MetaData.SiteSecurityTitle,
                    CssClass = Css.MenuSiteSecurityCssClass
                };
            }
        }

        public static MenuEntry PartnerLinks
        {
            get
            {
                return new MenuEntry()
                {
                    Url = UrlBuilder.GetContentPageUrl(ContentPageManager.PartnerLinks),
                    Title = MetaData.PartnerLinksTitle,
                    CssClass = Css.MenuPartnerLinksCssClass
                };
            }
        }

        /// <summary>
        /// These plain settable properties are filled by the object initializers above, and any of
        /// them can be changed afterwards on a returned entry.
        /// </summary>
        public string Url { get; set; }

        public string Title { get; set; }

        public string CssClass { get; set; }

        /// <summary>
        /// Image is set only for Contact, Checkout, Profile, About and Basket, and the other
        /// entries leave it null. Rendering code should therefore allow for a missing image.
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        /// Each read returns Config&lt;MetaDataConfig&gt;.Current, so titles come from whatever
        /// configuration is current when an entry is built. Being protected, it is also available
        /// to derived classes.
        /// </summary>
        protected static MetaDataConfig MetaData
        {
            get
            {
                return Config<MetaDataConfig>.Current;
            }
        }

        /// <summary>
        /// Like MetaData, this reads the current CSS configuration on every call rather than
        /// holding a copy.
        /// </summary>
        protected static CssConstants Css
        {
            get
            {
                return Config<CssConstants>.Current;
            }
        }
    }
}
