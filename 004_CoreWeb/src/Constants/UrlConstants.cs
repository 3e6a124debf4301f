/*
 * Holds the string settings the site uses to build URLs, paths, query parameters and page names,
 * as one config class with a public field per value. The class derives from Config<UrlConstants>
 * and carries a provider attribute, so it is read the same way as the other Config<T> classes,
 * which the pages read through Config<T>.Current. The fields fall into groups: virtual paths and
 * directories, page and section names, request parameter names, format templates and service page
 * URLs. Most values are fragments that callers join, so a fragment's trailing slash or missing
 * extension decides how it combines.
 */
using System.Web;
using System.Web.Caching;

using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    /// <summary>
    /// The attribute ties this class to the XML config provider and to the relative file it names.
    /// The values below are plain instance fields rather than const, so they belong to each config
    /// instance.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/UrlConstants.xml")]
    public class UrlConstants : Config<UrlConstants>
    {
        /// <summary>
        /// Values meant to be followed by another segment, such as directories and sections,
        /// already end with this separator. Joining "UserFiles/Temp/" with "a.txt" gives
        /// "UserFiles/Temp/a.txt" with no separator added. Values without a trailing slash are
        /// names or leaf paths.
        /// </summary>
        public string DirectorySeparator = "/";
        /// <summary>
        /// The leading "~/" marks an ASP.NET application-relative virtual path. It has to be
        /// resolved against the application root before it is sent to a browser.
        /// </summary>
        public string BaseVirtualUrl = "~/";
        public string FilesVirtualPath = "~/Files/";
        public string AdminArea = "admin/";
        public string ProductImport = "products/import";

        public string AdminFilesVirtualPath = "~/Admin/Files/";
        public string AttachmentsDirectory = "UserFiles/Attachments/";
        /// <summary>
        /// A string.Format template whose query key repeats UploadHelperParam's value, so both have
        /// to change together. With helper ID "abc" it gives
        /// "admin/Controls/FileUpload/FrameFileUploadPage.aspx?UploadHelperID=abc".
        /// </summary>
        public string FrameUploadUrlTemplate = "admin/Controls/FileUpload/FrameFileUploadPage.aspx?UploadHelperID={0}";
        public string BackEndStylesFileName = "styles-backend.zip";
        public string FrontImages = "Files/Images/";
        public string DefaultPage = "Default";
        public string DetailsPageIconsDirectory = "DetailsPageIcons/";
        /// <summary>
        /// The trailing semicolon is part of the value, so any text compared against it must
        /// contain the semicolon too.
        /// </summary>
        public string Error404String = "404;";
        /// <summary>
        /// This is the query key ASP.NET custom errors adds to an error page redirect, and it holds
        /// the path that failed.
        /// </summary>
        public string ErrorPathQueryParam = "aspxerrorpath";
        public string ExportResult = "ExportResult";
        public string FAQManagement = "HelpArticleManagement";
        public string ForgotPasswordPopup = "ForgotPasswordPopup";
        public string ForgotPasswordWindowName = "ForgotPasswordWindow";
        public string FrontStylesFileName = "styles.zip";
        public string GoogleSiteMapExport = "GoogleSiteMapExport";
        public string GoogleSiteMapExportHandler = "GoogleSiteMapExportHandler";
        public string ListingIconsDirectory = "ListingIcons/";
        public string MemberArea = "MemberArea";
        public string Orders = "orders/";
        public string OrderDetails = "OrderDetails";
        public string OrderHistory = "OrderHistory";
        public string WishList = "wishlist";
        public string OrderManagement = "OrderManagement";
        /// <summary>
        /// Page names such as DefaultPage carry no extension, so this value is added after them:
        /// "Default" becomes "Default.aspx".
        /// </summary>
        public string PageExtension = ".aspx";
        public string Profile = "Profile";
        public string ProductFileParam = "ProductFileID";
        public string UploadHelperParam = "UploadHelperID";
        public string ProductParam = "ProductID";
        public string ReviewParam = "ReviewID";
        public string EditReviewParam = "RequestForEdit";
        public string ProductVariantIDPrefix = "v";
        public string ReviewPagePrefix = "r";
        public string AllUrlParam = "all";
        public string ProductVariantParam = "VariantID";
        public string EntitySearchTypeParam = "EntitySearchType";
        public string AllWordsSearchTypeParam = "AllWords";
        public string ExactPhraseSearchTypeParam = "ExactPhrase";
        public string LeastOneWordSearchTypeParam = "LeastOneWord";
        public string WithoutWordSearchTypeParam = "WithoutWord";
        public string SearchIsAdvancedParam = "Advanced";
        public string SiteMapDocumentationScheme = "http://www.google.com/schemas/sitemap/0.84";
        public string SiteMapFileExtension = ".xml";
        public string SiteMapIndexFileName = "sitemap";
        public string SortParam = "Sort";
        public string StaticPage = "StaticPage";
        public string StaticPopupPage = "StaticPopupPage";
        public string TempDirectory = "UserFiles/Temp/";
        public string TokenParam = "Token";
        public string ReviewTextParam = "ReviewText";
        public string VoteParam = "Vote";
        public string ThumbnailDirectory = "Thumbnail/";
        public string UploadStyle = "UploadStyle";

        /// <summary>
        /// Section prefixes end in "/" so that an item's URL part can follow straight after them:
        /// "category/" and "shoes" give "category/shoes".
        /// </summary>
        public string ContentPageSection = "content/";
        public string CategorySection = "category/";
        public string ProductsSection = "product/";
        public string ProductKitsSection = "productkit/";
        public string VouchersSection = "voucher/";
        public string SubscriptionsSection = "subscriptions/";
        public string ManufacturerSection = "manufacturer/";
        public string SupplierSection = "supplier/";

        /// <summary>
        /// Unlike the sections above, these search section names have no trailing slash.
        /// </summary>
        public string SearchCategoriesSection = "categories";
        public string SearchContentPagesSection = "contentpages";
        public string SearchProductsSection = "products";
        public string SearchResultViewRequestParam = "view";

        /// <summary>
        /// The postfix and the separator both use an underscore, so code that splits friendly URLs
        /// on the separator also meets the postfix's underscore.
        /// </summary>
        public string UrlPostfixProductPage = "_p";
        public string UserFriendlyParamSeparator = "_";

        public string SearchTemplateParam = "^";

        public string ContentPageUrlRequestParamName= "contentPageUrl";
        public string CategoryUrlRequestParamName = "categoryUrl";
        public string ProductUrlRequestParamName = "productUrl";
        public string PageRequestParam = "page";
        public string SupplierUrlRequestParamName = "supplierUrl";
        public string ManufacturerUrlRequestParamName = "manufacturerUrl";
        public string OrderIdRequestParam = "orderId";

        public string AttributeIdParamName = "attributeID";
        public string ExportStylesAdmin = "Admin/ExportStylesAdmin.aspx";
        public string ExportStylesFront = "Admin/ExportStyles.aspx";
        public string RestoreDefaultFrontLogo = "RestoreDefaultFrontLogo.aspx";
        public string ReorderCategories = "categories/reorder.aspx";
        /// <summary>
        /// These templates put an entity ID into {0} with string.Format:
        /// RolePermissionsPageTemplate with 5 gives "permissions/roles/5/edit".
        /// </summary>
        public string RolePermissionsPageTemplate = "permissions/roles/{0}/edit";
        public string AccountPermissionsPageTemplate = "permissions/accounts/{0}/edit";
        public string AddProductImagesFromLibraryPageTemplate = "products/{0}/images/add-from-library";
        public string AddProductKitImagesFromLibraryPageTemplate = "productkits/{0}/images/add-from-library";
        public string AttributeRelatedItemsTemplate = "attributes/{0}/related";

        public string QueryRequestParam = "query";
        /// <summary>
        /// In form-encoded query strings "+" decodes to a space, so a list joined as "red+blue"
        /// reads as "red blue" once decoded. The decoded separator has to stay a space for
        /// splitting to work after decoding.
        /// </summary>
        public string UrlItemsSeparator = "+";
        public string UrlItemsDecodedSeparator = " ";

        public string OrderType = "OrderType";

        public string SetupPage = "Setup";
        public string AdministratorProfile = "profile";
        public string UnitSettings = "UnitSettings";
        public string ProductSettings = "ProductSettings";
        public string StyleSettings = "StyleSettings";
        public string PaymentSettings = "PaymentSettings";
        public string MetaDataSettings = "MetaDataSettings";
        public string CommonSettings = "CommonSettings";

        public string AboutUs = "About-us";
        public string Basket = "Basket";
        public string ContactUs = "ContactUs";
        public string ConfirmPersonalDetails = "ConfirmPersonalDetails";
        public string ConfirmOrder = "ConfirmOrder";
        public string Checkout = "Checkout";
        public string DownloadFiles = "DownloadFiles";
        public string ErrorPage = "Error";
        public string LoginPage = "Login";
        public string PartnerLinks = "Partner-links";
        public string PaymentPage = "PaymentPage";
        public string PaymentSection = "Payment/";
        public string PayPalPayment = "PayPalPayment";
        public string ProtXPayment = "ProtXPayment";
        public string WorldPayPayment = "WorldPayPayment";
        public string ChronoPayPayment = "ChronoPayPayment";
        public string PaymentEmulator = "PaymentEmulator";
        public string PrivacyPolicy = "Privacy-policy";
        public string QuickSearch = "QuickSearch";
        public string RegisterForCheckout = "RegisterForCheckout";
        public string Registration = "Registration";
        public string Authorization = "Authorization";
        public string RegistrationComplete = "RegistrationComplete";
        public string SearchResults = "SearchResults";
        public string SelectPaymentMethod = "SelectPaymentMethod";
        public string SiteMap = "Site-Map";
        public string SiteSecurity = "Site-security";
        public string TermsAndConditions = "Terms-and-conditions";
        public string ThankYou = "ThankYou";

        public string SelectPaymentForSubscriptionMethod = "SelectPaymentForSubscriptionMethod";
        public string PaymentForSubscription = "PaymentForSubscription";
        public string ChooseSubscription = "ChooseSubscription";
        public string ThankYouForSubscription = "ThankYouForSubscription";

        public string ProductCompare = "Compare";

        /// <summary>
        /// Service URLs already end in ".aspx", so adding PageExtension to them would give
        /// "BasketService.aspx.aspx".
        /// </summary>
        public string CaptchaServiceUrl = "CaptchaService.aspx";
        public string BasketServiceUrl = "BasketService.aspx";
        public string ReviewServiceUrl = "ReviewService.aspx";
        public string MenuServiceUrl = "MenuService.aspx";
        public string SendLinkToFriendServiceUrl = "SendLinkToFriendService.aspx";
        public string ForgotPasswordServiceUrl = "ForgotPasswordService.aspx";
        public string TaskServiceUrl = "TaskService.aspx";
        public string AttributeValuesServiceUrl = "AttributeValuesService.aspx";
        public string ProductKitServiceUrl = "ProductKitService.aspx";
        public string WishListServiceUrl = "WishListService.aspx";

        /// <summary>
        /// {0} is put directly before "Files", so it has to end with a slash: "~/" and "basket.js"
        /// give "~/Files/js/Templates/basket.js".
        /// </summary>
        public string JSTemplatesPathTemplate = "{0}Files/js/Templates/{1}";

        // constant addresses to sites
        public string BeldevoSiteUrl = "http://www.vendor-site.example/";
        public string CoreFrameworksSiteUrl = "http://www.shop-platform.example/";
        public string LimitationPageUrl = "http://www.shop-platform.example/ecommerce-overview/ecommerce-editions";
        public string OrderEcommerceUrl = "http://www.shop-platform.example/purchase/order-ecommerce";
    }
}
