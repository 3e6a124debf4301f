/*
 * Maps each admin entity type to the singular and plural names used in its addresses, and holds
 * the page endings for the two address styles. The constructor fills Titles through AddTitle.
 * Plural turns that map around, from plural name to type, each time it is read.
 * AllowDirectoryClientUrls picks which set of postfixes applies. The class is read through
 * XmlConfigProvider, so the constructor's entries and the field values are defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using Core.Web.Objects.EntityTitles;

namespace Core.Web.Objects.EntityUrls.Config
{
    /// <summary>
    /// Shape of the admin area's entity addresses: "admin/" + "plural/id/" for each parent +
    /// plural + "id/" for an editor or viewer + the page's postfix, e.g.
    /// "admin/orders/42/items/7/edit.aspx". The plural names are lower case, since the parser
    /// lower-cases the address before it looks them up.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/EntityUrlsConfig.xml")]
    public class EntityUrlsConfig : Config<EntityUrlsConfig>
    {
        /// <summary>
        /// Separator placed between the segments of an address, as in "orders/42/".
        /// </summary>
        public string DirectoryDelimiter = "/";

        /// <summary>
        /// True: addresses of the DirectoryUrlFactory ("edit/default.aspx"); false: of the
        /// AspxUrlFactory ("edit.aspx").
        /// </summary>
        public bool AllowDirectoryClientUrls = false;

        /// <summary>
        /// Endings of the .aspx style. In the example above, an editor page ends in
        /// "items/7/edit.aspx" and a listing in "items/list.aspx".
        /// </summary>
        public string AspxEntityListingPostfix = "list.aspx";
        public string AspxEditEntityPostfix = "edit.aspx";
        public string AspxViewEntityPostfix = "view.aspx";
        public string AspxNewEntityPostfix = "new.aspx";

        /// <summary>
        /// Endings of the directory style, where each action gets a folder containing default.aspx,
        /// e.g. "items/7/edit/default.aspx". A listing is default.aspx in the plural's own folder.
        /// </summary>
        public string DirectoryEntityListingPostfix = "default.aspx";
        public string DirectoryEditEntityPostfix = "edit/default.aspx";
        public string DirectoryViewEntityPostfix = "view/default.aspx";
        public string DirectoryNewEntityPostfix = "new/default.aspx";

        /// <summary>
        /// Entity type => its names in addresses.
        /// </summary>
        public ExtendedDictionary<Type, EntityTitle> Titles = new ExtendedDictionary<Type, EntityTitle>();

        /// <summary>
        /// Plural name in addresses => entity type; built from Titles.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, Type> Plural
        {
            get
            {
                // A new dictionary is built on every read, so it follows any change to Titles and
                // each caller gets its own copy. The cost is one pass over Titles per read.
                Dictionary<string, Type> plural = new Dictionary<string, Type>();
                foreach (KeyValuePair<Type, EntityTitle> pair in Titles)
                {
                    // Because it assigns through the indexer, two types that share a plural do not
                    // throw; the one enumerated last wins.
                    plural[pair.Value.Plural] = pair.Key;
                }
                return plural;
            }
        }

        /// <summary>
        /// Registers 38 entity types. Every plural here is lower case and distinct, so Plural loses
        /// none of them. The names need not follow the class names: SiteOption is "feature" and
        /// HelpArticle is "faq".
        /// </summary>
        public EntityUrlsConfig()
        {
            AddTitle(typeof(Core.DBO.Entity.Security.AccountType), "role", "roles");
            AddTitle(typeof(Core.DBO.Entity.Security.Administrator), "administrator", "administrators");
            AddTitle(typeof(Core.DBO.Entity.Security.Module), "module", "modules");
            AddTitle(typeof(Core.DBO.Entity.Security.Permissions), "permission", "permissions");
            AddTitle(typeof(Core.DBO.Entity.Regions.Address), "address", "addresses");
            AddTitle(typeof(Core.DBO.Entity.Regions.Country), "country", "countries");
            AddTitle(typeof(Core.DBO.Entity.Regions.County), "county", "counties");
            AddTitle(typeof(Core.DBO.Entity.Regions.Town), "town", "towns");
            AddTitle(typeof(Core.DBO.Entity.Customers.Customer), "customer", "customers");
            AddTitle(typeof(Core.DBO.Entity.Customers.AdvertisementSource), "source", "sources");
            AddTitle(typeof(Core.DBO.Entity.Customers.Review), "review", "reviews");
            AddTitle(typeof(Core.DBO.Entity.Attributes.Attribute), "attribute", "attributes");
            AddTitle(typeof(Core.DBO.Entity.Attributes.AttributeValue), "value", "values");
            AddTitle(typeof(Core.DBO.Entity.Categories.Category), "category", "categories");
            AddTitle(typeof(Core.DBO.Entity.Content.ContentPage), "page", "pages");
            AddTitle(typeof(Core.DBO.Entity.Currencies.Currency), "currency", "currencies");
            AddTitle(typeof(Core.DBO.Entity.Currencies.CurrencyRate), "rate", "rates");
            AddTitle(typeof(Core.DBO.Entity.SiteOptions.Site), "site", "sites");
            AddTitle(typeof(Core.DBO.Entity.SiteOptions.SiteOption), "feature", "features");
            AddTitle(typeof(Core.DBO.Entity.SiteOptions.SiteMapPageType), "sitemap", "sitemaps");
            AddTitle(typeof(Core.DBO.Entity.AutoCompletionKeywords.AutoCompletionKeyword), "keyword", "keywords");
            AddTitle(typeof(Core.DBO.Entity.Media.MediaCategory), "mediacategory", "mediacategories");
            AddTitle(typeof(Core.DBO.Entity.Media.MediaFile), "mediafile", "mediafiles");
            AddTitle(typeof(Core.DBO.Entity.Orders.PaymentOrder), "order", "orders");
            AddTitle(typeof(Core.DBO.Entity.Orders.PaymentOrderItem), "item", "items");
            AddTitle(typeof(Core.DBO.Entity.Products.Product), "product", "products");
            AddTitle(typeof(Core.DBO.Entity.Products.ProductImage), "image", "images");
            AddTitle(typeof(Core.DBO.Entity.Products.ProductFile), "file", "files");
            AddTitle(typeof(Core.DBO.Entity.Products.Manufacturer), "manufacturer", "manufacturers");
            AddTitle(typeof(Core.DBO.Entity.Products.Supplier), "supplier", "suppliers");
            AddTitle(typeof(Core.DBO.Entity.ProductKits.ProductKit), "kit", "kits");
            AddTitle(typeof(Core.DBO.Entity.Subscriptions.Subscription), "subscription", "subscriptions");
            AddTitle(typeof(Core.DBO.Entity.Subscriptions.SubscriptionOffer), "offer", "offers");
            AddTitle(typeof(Core.DBO.Entity.Discount.DiscountCode), "discount", "discounts");
            AddTitle(typeof(Core.DBO.Entity.Delivery.DeliveryCharge), "charge", "charges");
            AddTitle(typeof(Core.DBO.Entity.GiftVouchers.GiftVoucher), "voucher", "vouchers");
            AddTitle(typeof(Core.DBO.Entity.Helps.HelpArticle), "faq", "faqs");
            AddTitle(typeof(Core.DBO.Entity.Emails.EmailLetter), "email", "emails");
        }

        private void AddTitle(Type type, string singular, string plural)
        {
            // Each call stores a new EntityTitle for the type, with the singular name before the
            // plural.
            Titles[type] = new EntityTitle(singular, plural);
        }
    }
}
