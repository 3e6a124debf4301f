using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    /// <summary>
    /// General settings of the site: page sizes, limits, postcode look-up placement, e-mail
    /// snippets and the setup indicator file.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/Constants.xml")]
    public class Constants : norteNia.Core.Config.Constants.Config<Constants>
    {
        #region Setup

        /// <summary>
        /// While this file stands in the site root, every page request goes to the setup wizard.
        /// </summary>
        public string SetupIndicatorFile = "setup.txt";

        #endregion

        #region Limits

        /// <summary>
        /// Encrypted limits of the licence. No key is shipped: without one they decrypt to nothing
        /// and the limit is 0.
        /// </summary>
        public string ProductsSecret;
        public string ProductImagesSecret;
        public string AdministratorSecret;

        public int MaxProductQunatity = 100;
        public int NewProductQuantity = 1;

        #endregion

        #region Listings

        /// <summary>
        /// Page sizes offered on product listings; the first one is the default of the site map.
        /// </summary>
        public int[] ProductListingPageSizes = new[] { 10, 20, 50 };
        public int DefaultCategoryPageSize = 10;
        public int DefaultProductListingPageSize = 10;
        public int FeaturedProductsPerPageCount = 6;
        public int SpecialOfferProductsPerPageCount = 3;
        public int BestSellerMaxCount = 5;
        public int DefaultSearchResultPageSize = 10;
        public int WishListPageSize = 10;
        public int[] WishListPageSizes = new[] { 10, 20, 50 };
        public int DisplayBottomToolbarItemsCount = 10;
        public string GridViewInplaceValidationRuleSet = "Grid";

        /// <summary>
        /// Text of the first item of an attribute filter; {0} is the attribute's name.
        /// </summary>
        public string AdvancedFiltersHeaderTemplate = "Any {0}";

        #endregion

        #region Search results

        /// <summary>
        /// Controls that show one search result of each kind.
        /// </summary>
        public string ProductTemplateVirtualPath = "~/Controls/SearchResult/SearchResultRepeaterItems/ProductSearchResultRepeaterItem.ascx";
        public string CategoryTemplateVirtualPath = "~/Controls/SearchResult/SearchResultRepeaterItems/CategorySearchResultRepeaterItem.ascx";
        public string ContentPageTemplateVirtualPath = "~/Controls/SearchResult/SearchResultRepeaterItems/ContentPageSearchResultRepeaterItem.ascx";

        #endregion

        #region Reviews and rating

        public int DefaultReviewPageSize = 5;
        public int RatingMinValue = 1;
        public int RatingMaxValue = 5;
        public int ReviewContentMaxLength = 2000;

        /// <summary>
        /// Average rating from which a product is shown as good, or else as normal.
        /// </summary>
        public decimal GoodProductLevel = 4;
        public decimal NormalProductLevel = 2.5m;

        #endregion

        #region Orders and e-mails

        /// <summary>
        /// Rate of VAT as a fraction: 0.2 is 20 %.
        /// </summary>
        public decimal VAT = 0.2m;
        public string GiftVoucher = "Gift Voucher";
        public string CompanyAddress = string.Empty;
        public string CompanyPlainTextAddress = string.Empty;

        /// <summary>
        /// {0} is the download url, {1} the link text and, for several files, {2} the file name.
        /// </summary>
        public string SingleDownloadableFilePattern = "<a href=\"{0}\">{1}</a>";
        public string MultipleDownloadableFilesPattern = "<a href=\"{0}\">{1} {2}</a><br />";

        #endregion

        #region Postcode look-up

        public string PostcodeSearchResultsIDPostfix = "_SearchResults";
        public string PostcodeSearchButtonIDPostfix = "_SearchButton";
        public int PostcodeAdminLeftShift = 0;
        public int PostcodeAdminTopShift = 20;
        public int PostcodeFrontLeftShift = 0;
        public int PostcodeFrontTopShift = 20;

        #endregion

        #region Customer attributes

        public string CustomerAttributeValueEditorControlPath = "~/Admin/Controls/Binding/AttributeValues/CustomerAttributeValueEditor.ascx";
        public string CustomerAttributeValueEditorPrefix = "CustomerAttributeValueEditor";
        public string CustomerAttributeValueViewerControlPath = "~/Admin/Controls/Binding/AttributeValues/CustomerAttributeValueViewer.ascx";
        public string CustomerAttributeValueViewerPrefix = "CustomerAttributeValueViewer";

        #endregion
    }
}
