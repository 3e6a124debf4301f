/*
 * Module identifiers, set explicitly and not contiguous. Default is -1, the back-office modules
 * use positive numbers with gaps, and FrontEnd is 22, listed last but numbered among the
 * back-office values. Code should not treat a numeric range as one module group. Each value is
 * distinct, so a new module needs an unused number; otherwise two names would compare equal.
 */
namespace Core.DBO.Static
{
    public enum Modules
    {

        /// <summary>
        /// Default is the only negative value, which keeps it apart from every positive module
        /// number.
        /// </summary>
        Default = -1,

        //BackOffice Modules
        BackOfficeDefault = 1,
        OptionsManagement = 2,
        AdministratorProfile = 3,
        ContentPageManagement = 4,
        AdministratorManagement = 5,
        AdvertisementSourceManagement = 6,
        AttributeManagement = 7,
        CountryManagement = 8,
        CountyManagement = 9,
        TownManagement = 10,
        ProductManagement = 11,
        CustomerManagement = 12,
        PermissionManagement = 13,
        CategoryManagement = 14,

        DiscountCodeManagement = 16,

        OrderManagement = 18,        
        ModuleManagement = 21,

        DeliveryChargeManagement = 24,
        XMLSitemapManagement = 25,
        HelpArticleManagement = 26,        
        RoleManagement = 28,
        MediaCategoriesManagement = 29,
        MediaFileManagement = 30,

        CustomerReviewManagement = 32,
        ManufacturerManagement = 33,
        SupplierManagement = 34,
        SubscriptionManagement = 35,        
        AutocompleteKeywordsManagement = 37,

        ProductImagesManagement = 42,
        ProductFilesManagement = 43,
        AttributeValuesManagement = 44,
        OrderItemsManagement = 45,

        SubscriptionOfferManagement = 46,

        //Delivery addresses mangement        
        DeliveryAddressManagement = 47,
        /// <summary>
        /// The settings modules run from 48 to 54, after DeliveryAddressManagement at 47.
        /// </summary>
        SiteOptionsManagement = 48,
        CommonSettingManagement = 49,

        ProductSettingManagement = 50,
        UnitSettingManagement = 51,
        StyleSettingManagement = 52,
        PaymentSettingsManagement = 53,
        MetaDataSettingsManagement = 54,

        ProductKitManagement = 55,
        GiftVoucherManagement = 56,        
        SiteManagement = 57,
        CurrencyManagement = 58,

        //FrontEnd Modules        
        FrontEnd = 22
    }
}
