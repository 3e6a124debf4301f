/*
 * Defines the admin navigation menu: five top-level sections in MenuItems, and the sub-items that
 * pair a module with one of those sections and a target URL. The ConfigProvider attribute names an
 * XML provider and a path pattern for this configuration. The field initializers and the
 * constructor supply the default values. Most sub-item URLs come from a single admin URL builder
 * as entity listing URLs. The product import entry and the settings pages instead use fixed URLs,
 * since they are not tied to one entity type.
 */
using System;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using Core.DBO.Static;
using norteNia.Core.Config;
using norteNia.Core.Config.Attributes;
using Core.Web.Objects;
using Core.Web.Objects.Utility;
using Core.Web.Constants;
using Core.Web.Constants.UI;

namespace Core.Web.Admin.PageElements
{
    /// <summary>
    /// The "#{c}" segment of the path is part of the pattern handed to XmlConfigProvider, and this
    /// class does not fill it itself.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Web/MenuConfig.xml")]
    public class MenuConfig : Config<MenuConfig>
    {
        /// <summary>
        /// Filled in the constructor rather than inline. Each entry's ManagementSection must match
        /// a section in MenuItems for the entry to belong to a listed section.
        /// </summary>
        public MenuSubItem[] MenuSubItems;
        /// <summary>
        /// Default of 20 characters.
        /// </summary>
        public int MaxMenuSubItemTitleLength = 20;
        public string GroupIDParamName = "groupID";
        /// <summary>
        /// The label for ManagementSection.Products is "Stock", not "Products". The third argument
        /// of each entry is a lowercase key.
        /// </summary>
        public MenuItem[] MenuItems = new[]
			{
                new MenuItem(ManagementSection.Content, "Content", "content"),
				new MenuItem(ManagementSection.Users, "Users", "users"),
				new MenuItem(ManagementSection.Products, "Stock", "products"),
				new MenuItem(ManagementSection.Settings, "Settings", "settings"),
				new MenuItem(ManagementSection.Miscellaneous, "Miscellaneous", "miscellaneous")
			};

        /// <summary>
        /// Builds the 35 default sub-items: 4 under Content, 6 under Users, 12 under Products, 6
        /// under Miscellaneous and 7 under Settings.
        /// </summary>
        public MenuConfig()
        {
            // One builder serves every entity-backed entry. Each of those entries passes an entity
            // type and null to GetClientListingUrlWithoutBase.
            IEntityUrlBuilder urlBuilder = Global.AdminUrlFactory.CreateBuilder();
            // Modules.ProductManagement appears twice: once for the product listing and once for
            // the product import page. The import entry sets Title so that the two entries can be
            // told apart. Its URL is a plain concatenation of AdminArea, ProductImport and
            // PageExtension with no separators added, so any slash must already be in those
            // values. Settings entries other than ModuleManagement use fixed UrlBuilder
            // properties. The Miscellaneous entries sit in the array before the Settings ones,
            // which is the reverse of their order in MenuItems.
            MenuSubItems = new[]
			{
				new MenuSubItem(Modules.ContentPageManagement, ManagementSection.Content,
				                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Content.ContentPage), null)),

				new MenuSubItem(Modules.XMLSitemapManagement, ManagementSection.Content,
				                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.SiteOptions.SiteMapPageType), null)),

				new MenuSubItem(Modules.MediaCategoriesManagement, ManagementSection.Content,
				                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Media.MediaCategory), null)),

				new MenuSubItem(Modules.MediaFileManagement, ManagementSection.Content,
                                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Media.MediaFile), null)),

				new MenuSubItem(
					Modules.AdministratorManagement, ManagementSection.Users,
                    urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Security.Administrator), null)),

				new MenuSubItem(
					Modules.CustomerManagement, ManagementSection.Users,
                    urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Customers.Customer), null)), 
                    
                new MenuSubItem(Modules.RoleManagement, ManagementSection.Users,
                                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Security.AccountType), null)),

				new MenuSubItem(Modules.PermissionManagement, ManagementSection.Users,
                                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Security.Permissions), null)),

				new MenuSubItem(
					Modules.AdvertisementSourceManagement, ManagementSection.Users, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Customers.AdvertisementSource), null)),

				new MenuSubItem(
					Modules.SubscriptionManagement, ManagementSection.Users, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Subscriptions.Subscription), null)),

				new MenuSubItem(Modules.ProductManagement, ManagementSection.Products,
                                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Products.Product), null)),
				new MenuSubItem(Modules.ProductManagement, ManagementSection.Products,
				                Config<UrlConstants>.Current.AdminArea + Config<UrlConstants>.Current.ProductImport + Config<norteNia.BLL.Constants.UrlConstants>.Current.PageExtension)
					{ Title = Config<UI>.Current.ProductImport },
                new MenuSubItem(Modules.ProductKitManagement, ManagementSection.Products,
                                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.ProductKits.ProductKit), null)),

				new MenuSubItem(Modules.CategoryManagement, ManagementSection.Products,
                                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Categories.Category), null)),

				new MenuSubItem(Modules.AttributeManagement, ManagementSection.Products,
                                                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Attributes.Attribute), null)),

				new MenuSubItem(Modules.CustomerReviewManagement, ManagementSection.Products,
                                                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Customers.Review), null)),

				new MenuSubItem(
					Modules.OrderManagement, ManagementSection.Products, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Orders.PaymentOrder), null)),

				new MenuSubItem(
					Modules.GiftVoucherManagement, ManagementSection.Products, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.GiftVouchers.GiftVoucher), null)),

				new MenuSubItem(
				    Modules.DiscountCodeManagement, ManagementSection.Products, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Discount.DiscountCode), null)),

				new MenuSubItem(
					Modules.DeliveryChargeManagement, ManagementSection.Products, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Delivery.DeliveryCharge), null)),

                new MenuSubItem(Modules.SupplierManagement, ManagementSection.Products, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Products.Supplier), null)),
                new MenuSubItem(Modules.ManufacturerManagement, ManagementSection.Products,
                                                urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Products.Manufacturer), null)),

				new MenuSubItem(
					Modules.CountryManagement, ManagementSection.Miscellaneous, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Regions.Country), null)),

				new MenuSubItem(
					Modules.CountyManagement, ManagementSection.Miscellaneous, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Regions.County), null)),

				new MenuSubItem(
					Modules.TownManagement, ManagementSection.Miscellaneous, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Regions.Town), null)),

				new MenuSubItem(
					Modules.HelpArticleManagement, ManagementSection.Miscellaneous, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Helps.HelpArticle), null)),

				new MenuSubItem(
					Modules.AutocompleteKeywordsManagement, ManagementSection.Miscellaneous, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.AutoCompletionKeywords.AutoCompletionKeyword), null)),

				new MenuSubItem(
					Modules.CurrencyManagement, ManagementSection.Miscellaneous, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Currencies.Currency), null)),

				new MenuSubItem(
					Modules.ModuleManagement, ManagementSection.Settings, urlBuilder.GetClientListingUrlWithoutBase(typeof(DBO.Entity.Security.Module), null)),

				new MenuSubItem(
					Modules.CommonSettingManagement, ManagementSection.Settings, UrlBuilder.CommonSettingsManagementUrlWithoutBase),

				new MenuSubItem(
					Modules.MetaDataSettingsManagement, ManagementSection.Settings,
                    UrlBuilder.MetaDataSettingsManagementUrlWithoutBase),

				new MenuSubItem(
					Modules.ProductSettingManagement, ManagementSection.Settings,
                    UrlBuilder.ProductSettingsManagementUrlWithoutBase),

				new MenuSubItem(
					Modules.UnitSettingManagement, ManagementSection.Settings,
                    UrlBuilder.UnitSettingsManagementUrlWithoutBase),

				new MenuSubItem(
					Modules.StyleSettingManagement, ManagementSection.Settings,
                    UrlBuilder.StyleSettingsManagementUrlWithoutBase),

				new MenuSubItem(
					Modules.PaymentSettingsManagement, ManagementSection.Settings,
                    UrlBuilder.PaymentSettingsManagementUrlWithoutBase)
			};
        }
    }
}
