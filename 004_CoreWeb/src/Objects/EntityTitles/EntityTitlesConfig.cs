/*
 * Configuration object, loaded through the XML config provider, that maps entity types to their
 * singular and plural display titles. The constructor fills the map with built-in titles for the
 * site's entities. EntityTitleAssistant reads Titles to label entities, and falls back to a name
 * derived from the type for any type not listed here.
 */
using System;
using System.Xml.Serialization;

using norteNia.Core.Extension;
using norteNia.Core.Utilities;
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Objects.EntityTitles
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Web/EntityTitlesConfig.xml")]
    public class EntityTitlesConfig : Config<EntityTitlesConfig>
    {
        #region Fields and Properties

        /// <summary>
        /// Entity type=>Title
        /// </summary>
        public ExtendedDictionary<Type, EntityTitle> Titles = new ExtendedDictionary<Type, EntityTitle>();

        #endregion

        #region Constructors

        /// <summary>
        /// Defaults are added during construction, so a new instance never starts with an empty
        /// map.
        /// </summary>
        public EntityTitlesConfig()
        {
            this.BuildDefaultMap();
        }

        #endregion

        #region Methods

        /// <summary>
        /// All titles are lowercase words; several differ from the type names, which is why these
        /// types need an entry rather than the name-based fallback.
        /// </summary>
        private void BuildDefaultMap()
        {
            this.AddTitle(typeof(Core.DBO.Entity.Content.ContentPage), "page", "pages");
            this.AddTitle(typeof(Core.DBO.Entity.SiteOptions.SiteMapPageType), "xml sitemap", "xml sitemaps");

            this.AddTitle(typeof(Core.DBO.Entity.Media.MediaCategory), "media category", "media categories");
            this.AddTitle(typeof(Core.DBO.Entity.Media.MediaFile), "media file", "media files");

            // Administrator shows as admin, and AccountType below shows as role, not as words
            // taken from the class names.
            this.AddTitle(typeof(Core.DBO.Entity.Security.Administrator), "admin", "admins");

            this.AddTitle(typeof(Core.DBO.Entity.Customers.Customer), "customer", "customers");
            this.AddTitle(typeof(Core.DBO.Entity.Regions.Address), "dellivery address", "delivery addresses");

            this.AddTitle(typeof(Core.DBO.Entity.Security.AccountType), "role", "roles");
            this.AddTitle(typeof(Core.DBO.Entity.Security.Permissions), "permission", "permissions");

            this.AddTitle(typeof(Core.DBO.Entity.Customers.AdvertisementSource), "source", "sources");

            this.AddTitle(typeof(Core.DBO.Entity.Emails.EmailLetter), "email", "emails");

            this.AddTitle(typeof(Core.DBO.Entity.Subscriptions.Subscription), "subscription", "subscriptions");
            this.AddTitle(typeof(Core.DBO.Entity.Subscriptions.SubscriptionOffer), "offer", "offers");

            this.AddTitle(typeof(Core.DBO.Entity.Products.Product), "product", "products");
            this.AddTitle(typeof(Core.DBO.Entity.Products.ProductImage), "image", "images");
            this.AddTitle(typeof(Core.DBO.Entity.Products.ProductFile), "file", "files");

            this.AddTitle(typeof(Core.DBO.Entity.ProductKits.ProductKit), "product kit", "product kits");

            this.AddTitle(typeof(Core.DBO.Entity.Categories.Category), "category", "categories");

            this.AddTitle(typeof(Core.DBO.Entity.Attributes.Attribute), "attribute", "attributes");
            this.AddTitle(typeof(Core.DBO.Entity.Attributes.AttributeValue), "value", "values");

            this.AddTitle(typeof(Core.DBO.Entity.Customers.Review), "review", "reviews");

            // PaymentOrder is titled just order and DiscountCode just discount, dropping the
            // leading or trailing word of the type name.
            this.AddTitle(typeof(Core.DBO.Entity.Orders.PaymentOrder), "order", "orders");

            this.AddTitle(typeof(Core.DBO.Entity.Discount.DiscountCode), "discount", "discounts");

            this.AddTitle(typeof(Core.DBO.Entity.Delivery.DeliveryCharge), "charge", "charges");

            this.AddTitle(typeof(Core.DBO.Entity.Products.Supplier), "supplier", "suppliers");
            this.AddTitle(typeof(Core.DBO.Entity.Products.Manufacturer), "manufacturer", "manufacturers");
            this.AddTitle(typeof(Core.DBO.Entity.GiftVouchers.GiftVoucher), "gift voucher", "gift vouchers");

            this.AddTitle(typeof(Core.DBO.Entity.Regions.Country), "country", "countries");
            this.AddTitle(typeof(Core.DBO.Entity.Regions.County), "county", "counties");
            this.AddTitle(typeof(Core.DBO.Entity.Regions.Town), "town", "towns");

            // HelpArticle is presented as faq, and SiteOption further down as feature.
            this.AddTitle(typeof(Core.DBO.Entity.Helps.HelpArticle), "faq", "faqs");

            this.AddTitle(typeof(Core.DBO.Entity.AutoCompletionKeywords.AutoCompletionKeyword), "keyword", "keywords");

            this.AddTitle(typeof(Core.DBO.Entity.Security.Module), "module", "modules");
            this.AddTitle(typeof(Core.DBO.Entity.SiteOptions.SiteOption), "feature", "features");
        }

        private void AddTitle(Type type, string singularTitle, string pluralTitle)
        {
            // Assigns through the indexer rather than Add, so a type listed twice keeps the titles
            // from its later call.
            this.Titles[type] = new EntityTitle(singularTitle, pluralTitle);

        }

        #endregion
    }
}
