/*
 * Holds the user-facing texts of the web storefront, the admin suite and the setup steps as one
 * configuration class. Every label, button caption, title, message and image path is a public
 * string field with an English default. Callers read the fields from a UI instance, and nothing in
 * the class computes or checks them. Many values are composite format templates whose numbered
 * placeholders the caller fills. Many also carry HTML tags, entities or class names, so such a
 * value only works when it is written out as markup and not HTML-encoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants.UI
{
    /// <summary>
    /// The attribute ties the class to the XmlConfigProvider type and a file path. Unlike the fixed
    /// path on UploadConfig, this path contains a #{c} segment, which the provider receives exactly
    /// as written here. The field initializers are the values any new instance starts with.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Web/UI.xml")]
    public class UI : Config<UI>
    {
        /// <summary>
        /// Texts for the postcode lookup: the search button caption, the close link and the heading
        /// over the list of found addresses.
        /// </summary>
        public string PostcodeSearchButtonText = "Find";
        public string PostcodeCloseLinkText = "Close";
        public string PostcodeResultsTitle = "Select address";

        public string By = "By";
        public string Total = "Total";
        public string Shipping = "Shipping";
        public string Discount = "Discount";
        public string GiftVouchersAmount = "Gift Vouchers Amount";
        public string Checkout = "Checkout";
        /// <summary>
        /// {0} is the rate alone and the percent sign is literal, so formatting with 20 gives "VAT
        /// @ 20%". A caller that appends its own % would print it twice. Vat, further down, holds
        /// the same prefix with no placeholder.
        /// </summary>
        public string VatTemplate = "VAT @ {0}%";
        public string DownloadFileEmailText = "Download";
        public string GrandTotal = "Grand Total";

        public string YourLogin = "your login";
        /// <summary>
        /// The {year} token here is literal help text, not a numbered placeholder. Passed through
        /// string.Format, this value would raise a FormatException, so it has to be shown as-is.
        /// </summary>
        public string CopyrightSettingRemark = "* Use {year} parameter for putting current year.";
        public string RestoreDefaultLogo = "Restore default logo";
        public string SpecialOffer = "Special Offer";
        public string ViewItNow = "View it now";
        /// <summary>
        /// Each state's text names the action that leaves that state: the expanded state shows
        /// "collapse" and the collapsed state shows "expand". Swapping the two values would make
        /// the toggle describe its current state instead.
        /// </summary>
        public string ExpandedText = "collapse";
        public string CollapsedText = "expand";

        public string NeverLogIn = "Never Logged In";
        /// <summary>
        /// Both listing fallbacks default to the same "Not Defined" text, but they are separate
        /// fields, so product and order listings can be reworded independently.
        /// </summary>
        public string ProductGroupListingUndefinedValue = "Not Defined";
        public string OrderGroupListingUndefinedValue = "Not Defined";
        public string DeliveredProductsModelTypeName = "Delivered";
        /// <summary>
        /// The asterisk is wrapped in a span with class Selected, the same class the search
        /// descriptions below use for emphasis. HTML-encoding this value would print the tags as
        /// text.
        /// </summary>
        public string MandatoryFieldsDisclaimer = "All fields marked with an <span class=\"Selected\">*</span> are mandatory";
        public string ErrorPageTitle = "Oops!";
        public string ErrorPageText = "The page you requested cannot be found. It might have been removed, had its name changed, or is temporarily unavailable.";
        public string SiteMapPageTitle = "Site Map";
        public string GoToBackOfficeText = "Go to Back Office";
        public string Compare = "Compare";
        public string ReloadCaptchaImage = "reload image";

        public string NotSpecified = "Not specified";
        /// <summary>
        /// The first entry offered by drop-down lists before the user picks a real item.
        /// </summary>
        public string DropDownListDefaultItemText = "Please select";
        public string AnyAttributeValueText = "Any Attribute Value";

        public string SomeErrors = "Some error has occurred. Please try again later.";

        public string SidePanelCalendarTitle = "Calendar";
        public string SidePanelNotesTitle = "Tasks";
        public string RememberMe = "Remember Me";
        /// <summary>
        /// Contains strong tags around its instructions, so it must be rendered as markup for the
        /// emphasis to appear.
        /// </summary>
        public string AdminLoginFormMessage = "Use <strong>administrator / administrator</strong> to log in to the administrative suite in demo mode.";
        public string Details = "Details";
        public string Remove = "Remove";
        /// <summary>
        /// {0} sits inside escaped double quotes, so formatting with Home puts "Home", quotes
        /// included, into the question.
        /// </summary>
        public string DeleteConfirmationMessageTemplate = "Are you sure want to delete \"{0}\"?";
        public string SeeAlsoTitle = "See also";
        public string AlsoBoughtTitle = "You might also want";
        public string GiftVoucher = "Gift Voucher";
        public string ExpiryDate = "Expiration Date";

        public string EditAttributeCategoriesBreadCrumb = "Edit attribute categories";
        public string Yes = "Yes";
        public string No = "No";
        public string Enabled = "Enabled";
        public string Disabled = "Disabled";

        /// <summary>
        /// The Edit and View templates take two arguments, the entity type and then the entity
        /// name, with the name in bold. The New variants use only {0} and end in a trailing space.
        /// string.Format ignores unused extra arguments, so the same call with ("Product", "Chair")
        /// gives "Edit Product: &lt;b&gt;Chair&lt;/b&gt;" from one template and "New Product: "
        /// from the other.
        /// </summary>
        public string EditEntityPageTitleTemplate = "Edit {0}: <b>{1}</b>";
        public string EditNewEntityPageTitleTemplate = "New {0}: ";
        public string ViewEntityPageTitleTemplate = "View {0}: <b>{1}</b>";
        public string ViewNewEntityPageTitleTemplate = "New {0}: ";

        /// <summary>
        /// Each template takes only the module name as {0} and shows it in bold.
        /// </summary>
        public string EditRolePermissionsPageTitleTemplate = "Edit role permissions for module: <b>{0}</b>";
        public string EditAccountPermissionsPageTitleTemplate = "Edit account permissions for module: <b>{0}</b>";
        /// <summary>
        /// These are plain-text counterparts of the page title templates, with one placeholder and
        /// no markup. For example, "Category" gives "Edit Category".
        /// </summary>
        public string NewEntityBreadCrumbsTemplate = "New {0}";
        public string EditEntityBreadCrumbsTemplate = "Edit {0}";
        public string ViewEntityBreadCrumbsTemplate = "View {0}";
        public string EditRolePermissionsBreadCrumb = "Edit role permissions";
        public string EditAccountPermissionsBreadCrumb = "Edit account permissions";

        public string EditProfileBreadCrumb = "Edit profile";
        public string EditProfilePageTitleTemplate = "Edit administrator profile for the user: <b>{0}</b>";
        public string AddImagesFromLibraryBreadCrumb = "Add images from library";
        public string AddImagesFromLibraryPageTitleTemplate = "Add images from media library for product: <b>{0}</b>";
        public string EditAttributeRelatedItemsPageTitleTemplate = "Edit related items for attribute: <b>{0}</b>";

        /// <summary>
        /// Formatting with 20 gives "20 items/page". The four product sort labels that follow are
        /// whole texts with no placeholder.
        /// </summary>
        public string ItemsPerPageTemplate = "{0} items/page";
        public string ProductSortByPriceDesc = "by price desc";
        public string ProductSortByPriceAsc = "by price asc";
        public string ProductSortByTitleDesc = "by title desc";
        public string ProductSortByTitleAsc = "by title asc";

        #region Search Constants
        public string SearchSectionTitle = "Search";
        public string SearchTargetAll = "All";
        public string SearchTargetProducts = "Products";
        public string SearchTargetCategories = "Categories";
        public string SearchTargetContentPages = "Content Pages";
        public string AdvancedSearchText = "advanced search";
        public string SearchWatermarkText = "Enter your keyword here to find related objects";
        public string AdvancedSearchPageTitle = "Advanced search";
        /// <summary>
        /// These hold the same words as the product sort labels, but they are separate fields, so
        /// changing one set does not change the other.
        /// </summary>
        public string SearchSortByTitleDesc = "by title desc";
        public string SearchSortByTitleAsc = "by title asc";
        public string SearchSortByRelevanceDesc = "by relevance desc";
        public string SearchSortByRelevanceAsc = "by relevance asc";
        /// <summary>
        /// Holds the same text as SearchSortByRelevanceDesc. Any comparison of this default against
        /// the sort option texts finds a match only while the two values stay identical.
        /// </summary>
        public string DefaultSearchSorting = "by relevance desc";
        public string FeaturedItemRelevanceTemplate = "Featured";
        /// <summary>
        /// Formatting with 87 gives "Relevance: 87%". FeaturedItemRelevanceTemplate, just above,
        /// has no placeholder and is used verbatim.
        /// </summary>
        public string PercentRelevanceTemplate = "Relevance: {0}%";

        /// <summary>
        /// Three groups of titles cover products, categories and static pages: entity titles,
        /// singular titles and plural titles. Several of them share identical defaults but stay
        /// separate fields.
        /// </summary>
        public string ProductsEntityTitle = "Products";
        public string CategoriesEntityTitle = "Categories";
        public string StaticPagesEntityTitle = "Static pages";
        public string ProductSingularTitle = "Product";
        public string CategorySingularTitle = "Category";
        public string StaticPageSingularTitle = "Static page";
        public string ProductPluralTitle = "Products";
        public string CategoryPluralTitle = "Categories";
        public string StaticPagePluralTitle = "Static pages";

        /// <summary>
        /// Each description marks its key word with span class Selected. The label is followed by
        /// the input it describes, which is why each ends with a colon.
        /// </summary>
        public string AllWordsSearchDescription = "with <span class=\"Selected\">all</span> of the words:";
        public string ExactPhraseSearchDescription = "with the <span class=\"Selected\">exact phrase:";
        public string AtLeastOneWordSearchDescription = "with <span class=\"Selected\">at least one</span> of the words:";
        public string WithoutWordSearchDescription = "<span class=\"Selected\">without</span> the word:";
        public string SearchTargetDisplayName = "Search in:";

        /// <summary>
        /// {0} is the kind of item searched for, so "products" gives "Your search did not match any
        /// products."
        /// </summary>
        public string EmptySearchResultsMessageTemplate = "Your search did not match any {0}.";
        public string Suggestions = "Suggestions:";
        /// <summary>
        /// The value holds only li elements, with class First on the opening one, and no
        /// surrounding list element. Wherever it is rendered, it has to be placed inside a ul or ol
        /// to form a valid list.
        /// </summary>
        public string SuggestionsList = "<li class=\"First\">Make sure all words are spelled correctly.</li>" +
            "<li>Try different keywords;</li>" +
            "<li>Try more general keywords;</li>" +
            "<li>Try fewer keywords;</li>" +
            "<li>You can use \"?\" instead of single character for search single-character wildcard;</li>" +
            "<li>You can use \"*\" instead of multiple characters for search multiple-character wildcard.</li>";
        public string SearchResultsPageTitle = "Search results";
        /// <summary>
        /// {0} receives the search phrase itself, so "chair" gives "Search results for: chair".
        /// </summary>
        public string QuickSearchResultsTitleTemplate = "Search results for: {0}";
        #endregion

        public string OutOfStock = "Not available";
        public string InStock = "Available";
        /// <summary>
        /// {0} is inserted after "Stock in", so a value of "3 days" gives "Stock in 3 days".
        /// </summary>
        public string InStockPeriodTemplate = "Stock in {0}";

        public string ContactUsTitle = "Contact Us";
        public string ContactUsHeader = "Contact Us";
        public string ContactUsPageTitle = "Contact details";
        public string Message = "Message";
        public string ContactNumber = "Contact Number";
        public string ValidationCode = "Validation code";

        /// <summary>
        /// Titles for seven setup steps, from Welcome through database, account, FTP and SMTP
        /// details to progress and Done.
        /// </summary>
        public string StartStepTitle = "Welcome";
        public string DatabaseDetailsStepTitle = "Database Details";
        public string AccountDetailsStepTitle = "Account Details";
        public string FtpDetailsStepTitle = "FTP Details";
        public string SmtpDetailsStepTitle = "SMTP Details";
        public string InstallationStepTitle = "Installation in Progress";
        public string FinishStepTitle = "Done";

        #region Import Constants
        public string ProductImport = "Import";
        public string ImportCommandDescription = "Imports items from the specified file.";
        public string ImportProductCommandDescription = "Imports products from the specified file.";
        /// <summary>
        /// {0} is the count and {1} a singular noun followed by a literal "(s)". So 3 and "product"
        /// give "3 product(s) have been imported successfully."
        /// </summary>
        public string ImportSuccessMessageTemplate = "{0} {1}(s) have been imported successfully.";
        /// <summary>
        /// This template needs five arguments, because {0} is used twice and {2}{3}/{4} are joined
        /// into the log link. For example, "/logs/", "import" and "run.txt" give href
        /// "/logs/import/run.txt". A call with fewer than five arguments makes string.Format throw.
        /// </summary>
        public string ImportErrorMessageTemplate = "Errors occurred while importing {0}(s). {1} {0}(s) have been imported successfully. See <a target=\"_blank\" href=\"{2}{3}/{4}\">log</a> for more details.";
        public string StartImportMessageTemplate = "Import started. {0} row found.";
        /// <summary>
        /// Two counts, processed then total: 5 and 12 give "Import in progress: 5 of 12 rows have
        /// been processed."
        /// </summary>
        public string ImportProgressTemplate = "Import in progress: {0} of {1} rows have been processed.";
        public string ImportCompleted = "Import completed.";
        public string ImportProgressSectionHeader = "Import progress:";
        public string Product = "product";
        #endregion Import Constants
        #region Reindexing
        public string ReindexCommandDescription = "Reindexes entities for searching.";
        public string ReindexProgressSectionHeader = "Reindex progress:";
        /// <summary>
        /// It has the same processed-then-total order as ImportProgressTemplate, counted in
        /// entities instead of rows.
        /// </summary>
        public string ReindexProgressTemplate = "Reindexing in progress: {0} of {1} entities have been processed.";
        public string ProductReindexingCompletedMessage = "Product reindexing completed.";
        public string CategoryReindexingCompletedMessage = "Category reindexing completed.";
        public string ContentPageReindexingCompletedMessage = "Content page reindexing completed.";
        /// <summary>
        /// The link is {1}{2} joined with no separator, unlike the import template's {3}/{4}. So
        /// {1} must already end with a slash: "/logs/" and "reindex.txt" give "/logs/reindex.txt".
        /// </summary>
        public string ReindexErrorMessageTemplate = "{0} items have been reindexed successfully. See <a target=\"_blank\" href=\"{1}{2}\">log</a> for more details.";
        public string ReindexingNotStartedMessage = "Errors occurred before reindexing entities.";
        /// <summary>
        /// Each started template takes the number of items found: 40 gives "Product reindexing
        /// started. 40 products found."
        /// </summary>
        public string ProductReindexingStartedTemplate = "Product reindexing started. {0} products found.";
        public string CategoryReindexingStartedTemplate = "Category reindexing started. {0} categories found.";
        public string ContentPageReindexingStartedTemplate = "Content page reindexing started. {0} content pages found.";
        /// <summary>
        /// The error line takes three arguments (reference, id, message) and the success line takes
        /// two (reference, id). Both keep the reference before the id.
        /// </summary>
        public string ReindexLogErrorTemplate = "Error: Item with reference {0} and id {1} was not reindexed. Message: {2};";
        public string ReindexLogSuccessTemplate = "Info: Item with reference {0} and id {1} was reindexed successfully.";
        public string ReindexingCompletedMessage = "Reindexing completed.";
        public string IndexDeletedMessage = "Index successfully deleted.";
        public string IndexOptimizedMessage = "Index successfully optimized.";
        public string IndexOptimizationFailedMessage = "Index Optimization failed.";
        #endregion Reindexing

        #region Books
        // Login page
        public string SignUpNowText = "Sign up now!";
        /// <summary>
        /// The login page and login box texts follow. The three login titles share the default
        /// "Login" but can be reworded separately.
        /// </summary>
        public string ForgotPasswordText = "Forgot password?";

        // Login box
        public string LoginSectionTitle = "Login";
        public string LoginPageTitle = "Login";
        public string LoginWatermarkText = "Login";
        public string PasswordWatermarkText = "Password";

        // Register box
        public string RegistrationSectionTitle = "Registration";

        // Authorization popup
        public string LoginMessageTemplate = "Please <a id=\"{0}\" href=\"javascript:void(0);\">login</a> at the top of page.";
        public string AuthorizationPageTitle = "Authorization";
        /// <summary>
        /// The leading space lets this sentence follow another one directly when the two are
        /// concatenated. {0} is the href of the guest checkout link.
        /// </summary>
        public string CheckoutWithoutRegistrationTemplate = " You can also <a href=\"{0}\">checkout without registration</a>";
        public string SaveButtonTitle = "Save";
        public string ResetFieldsButtonTitle = "Reset Fields";
        public string SearchButtonTitle = "Search";
        public string EnterPaymentDetailsButtonTitle = "Enter payment details";
        public string BackButtonTitle = "Back";
        public string ProceedButtonTitle = "Proceed";
        public string SaveAndProceedButtonTitle = "Save and Proceed";
        public string CancelButtonTitle = "Cancel";
        public string SendMailButtonTitle = "Send";
        public string UpdateButtonTitle = "Update";
        public string BuyButtonTitle = "Buy";
        public string SendLinkToFriendButtonTitle = "Tell a friend";
        public string AddToWishList = "Add to Wish List";
        public string ProceedToPaymentButtonTitle = "Proceed to payment";
        public string LoginButtonTitle = "Login";
        public string GiftVoucherCode = "Voucher Code";
        public string DiscountCode = "Discount Code";
        public string ApplyButtonTitle = "Apply";
        public string GoogleCheckoutButtonTitle = "Fast checkout through Google";
        public string ProceedToCheckoutButtonTitle = "Proceed to checkout";
        public string ContinueShoppingButtonTitle = "Continue shopping";
        public string ContitnueButtonTitle = "Continue";
        public string LogoutButtonTitle = "Log out";
        public string DoPaymentButtonTitle = "Pay";
        public string FilterButtonTitle = "Filter";
        public string ClearButtonTitle = "Clear";

        // Subscriptions box
        public string SubscriptionsExplanation = "Ordering one of the subscriptions will grant you an access to non-public site resources and product offers.";
        /// <summary>
        /// {0} is the entity type and {1} the name in escaped quotes. ProductEntityTypeTitle and
        /// Chair give: Product "Chair".
        /// </summary>
        public string SubscriptionsEntityTitleTemplate = "{0} \"{1}\"";
        /// <summary>
        /// The fallback type word for entities that match none of the three named types below.
        /// </summary>
        public string UnrecognizedEntityTypeTitle = "resource";
        public string ProductEntityTypeTitle = "Product";
        public string CategoryEntityTypeTitle = "Category";
        public string ContentPageEntityTypeTitle = "Information Page";
        public string CurrentSubscriptionLabel = "Current Subscription:";
        public string PendingSubscriptionLabel = "Pending Ordered Subcription:";
        /// <summary>
        /// {0} is the remaining day count: 30 gives "Subscription will be active for 30 days".
        /// </summary>
        public string DaysLeftPattern = "Subscription will be active for {0} days";

        // My Subscription box
        public string ChooseYourSubscription = "Choose your subscription";
        /// <summary>
        /// {0} in the price template is inserted as given, so any currency formatting must already
        /// be applied by the caller. The duration template adds the word "days" itself.
        /// </summary>
        public string SubscriptionPriceTemplate = "Price: {0}";
        public string SubscriptionDurationTemplate = "Duration: {0} days";
        public string SubscriptionStatus = "Status";
        public string SubscriptionActive = "Active";
        public string SubscriptionPending = "Pending";

        // Discounts
        public string DiscountsListTitle = "Your discounts";

        // Gift Vouchers
        public string VouchersListTitle = "Your gift vouchers";

        // Basket
        public string BasketTitle = "Your basket";

        // Checkout
        public string ThankYouPageTitle = "Thank you!";
        public string OrderDetailsSentText = "Order details have been sent to you by email.";

        // Order box
        public string VatIncludedInTotal = "Included In Price";

        // Order details
        public string ProductCodeColumnName = "Product code";
        public string ProductNameColumnName = "Product name";
        public string QuantityColumnName = "Qty";
        public string PriceColumnName = "Price";
        public string SubtotalColumnName = "Subtotal";
        public string ReferenceColumnName = "Reference";
        public string TitleColumnName = "Title";
        public string CodeColumnName = "Code";
        public string AmountColumnName = "Amount";
        public string OrderDateColumnName = "Date";
        public string OrderNumberColumnName = "Order number";
        public string OrderValueColumnName = "Order value";
        public string PaymentMethodColumnName = "Payment method";
        public string OrderStatusColumnName = "Order status";
        /// <summary>
        /// &amp;nbsp; keeps "VAT included" on one line. Encoding the value would print the entity
        /// literally.
        /// </summary>
        public string VatIncludedText = "VAT&nbsp;included";
        public string Vat = "VAT @";

        // User box
        public string EmptyBasketMessage = "Your basket is empty.";
        /// <summary>
        /// {0} is the href of the terms page, which target="_blank" opens in a new window.
        /// </summary>
        public string TermsAgreementTemplate = "I agree to the <a href=\"{0}\" target=\"_blank\">terms and conditions</a> of purchase";
        public string OrderNumber = "Order number";
        public string DeliveryMethod = "Delivery Method";
        public string Date = "Date";
        public string ViewOrderText = "view";
        public string HowToGetStartedText = "How do I get started?";
        /// <summary>
        /// The plural template takes the count as {0} and the basket link as {1}. The single-item
        /// template hard-codes 1, so its only placeholder, {0}, is the link. Passing the plural
        /// arguments (1, url) to it would insert the number 1 as the href.
        /// </summary>
        public string BasketContentsTemplate = "<span class=\"Integer\">{0}</span> items in your <a class=\"goBasket\" href=\"{1}\">basket</a>";
        public string OneItemInBasketTemplate = "<span class=\"Integer\">1</span> item in your <a class=\"goBasket\" href=\"{0}\">basket</a>";
        public string Welcome = "Welcome";
        public string ViewProfile = "View profile";
        public string OrderHistory = "Order History";
        public string WishList = "Wish List";

        // Log out page
        public string LogoutConfirmationMessage = "Are you sure you wish to log out?";

        // Products
        public string NoProductsInCategoryMessage = "There are no products in this category.";
        public string NoProductsByManufacturerMessage = "There are no products by this manufacturer.";
        public string NoProductsBySupplierMessage = "There are no products by this supplier.";
        public string Sorting = "Sorting";

        // Products box
        public string TotalProductsTemplate = "Total: <strong>{0}</strong> products";
        public string TotalSingleProductTemplate = "Total: <strong>{0}</strong> product";
        public string Rating = "rating";

        // Product page
        public string ProductDescription = "Product description";
        public string File = "File";
        public string Files = "Files";
        public string FreeDownload = "Free Download";
        public string Reviews = "Reviews";
        public string Demos = "Demos";
        public string Title = "Title";
        public string Size = "Size";
        public string DownloadFileText = "download";
        public string ZoomImage = "Zoom image";
        public string Back = "Back";
        public string Next = "Next";
        public string ViewKit = "View";
        public string ProductOutOfStock = "Sorry, the product is out of stock";

        // Feedback
        public string ProductHasBeenAddedSuccessfully = "Product has been added successfully.";
        /// <summary>
        /// {0} is the upper limit on quantity.
        /// </summary>
        public string QuantityMustNotExceed = "Qunatity must not exceed {0}.";
        public string SpecifyProduct = "Please specify product.";
        public string SpecifyQuantity = "Please specify quantity.";
        public string SpecifyCategory = "Please specify category.";
        public string SpecifyKitItem = "Please specify kit item.";
        public string ThereAreNoKit = "There are no kit assembly to edit.";
        public string KitItemCouldNotBeFound = "Product kit item could not be found.";
        public string ActionAccessDenied = "You do not have permission to access the requested action.";
        public string ProductHasBeenAddedToWishList = "Product has been added successfully to your wish list.";
        public string GiftVoucherDisabled = "Selected gift voucher is disabled.";

        // Errors
        public string ProductCouldNotBeFound = "Product could not be found (ProductID = {0}).";
        public string GiftVoucherCouldNotBeFound = "Gift voucher could not be found (ProductID = {0}).";

        // Wish List
        public string WishListIsEmpty = "Your wish list is empty.";

        // Reviews
        public string AddReview = "Add review";
        /// <summary>
        /// Here {0} fills a class attribute, not an id as in LoginMessageTemplate, and the link
        /// again goes nowhere by itself.
        /// </summary>
        public string LoginToAddReviewsTemplate = "You have to <a class=\"{0}\" href=\"javascript:void(0);\">Login</a> to add review";
        public string ProductHasNoReviews = "This product does not have any reviews.";
        /// <summary>
        /// This value has no placeholder. It holds an empty strong with class reviewTotal and an
        /// empty span with class reviewTitle, so the count and its title must be filled into those
        /// elements after rendering.
        /// </summary>
        public string TotalReviews = "Total: <strong class=\"reviewTotal\"></strong>&nbsp;<span class=\"reviewTitle\"></span>";

        // Additional Product Info
        public string ProductCode = "Product code";
        public string Variant = "Variant";
        public string SelectVariant = "Select variant";
        public string Price = "Price";
        public string Stock = "Stock";
        public string Supplier = "Supplier";
        public string Manufacturer = "Manufacturer";
        public string Quantity = "Quantity";

        // Quantity Box
        public string IncreaseQuantityText = "Up";
        public string DecreaseQuantityText = "Down";

        /// <summary>
        /// These image paths are relative, with neither ~/ nor a leading slash, so they resolve
        /// against whatever base URL the page that uses them applies.
        /// </summary>
        public string LoadingImage = "Files/images/preloader.png";
        public string GlobalNavigationAbout = "Files/images/GlobalNav-About.png";
        public string GlobalNavigationContact = "Files/images/GlobalNav-Contact.png";
        public string GlobalNavigationCheckout = "Files/images/GlobalNav-Checkout.png";
        public string GlobalNavigationProfile = "Files/images/GlobalNav-Profile.png";
        public string GlobalNavigationRegister = "Files/images/GlobalNav-Register.png";
        public string GlobalNavigationBasket = "Files/images/GlobalNav-Basket.png";
        public string GoToBackOffice = "Files/images/go-to-back-office.png";
        public string SpecialOfferImage = "Files/images/MiniPromo.Label.SpecialOffer.png";
        public string LightboxNextImage = "Files/images/lightbox/next.gif";
        public string LightboxPrevImage = "Files/images/lightbox/prev.gif";
        public string CategoriesImage = "Files/images/Titles-01.png";
        public string BestSellerImage = "Files/images/Titles-02.png";
        public string InformationImage = "Files/images/Titles-03.png";
        public string SeeAlsoImage = "Files/images/Titles-04.png";
        public string AttributeFiltersImage = "Files/images/Titles-05.png";
        public string AlsoBoughtImage = "Files/images/Titles-MightWant.png";
        public string GiftVoucherHeaderImage = "Files/images/GiftHeader.png";
        public string GiftVoucherImage = "Files/Images/Gift-TitleText.png";
        public string CompareImage = "Files/Images/compare.png";
        #endregion

        #region Core.Admin
        /// <summary>
        /// Contains b tags, so it must be rendered as markup to match bold field labels.
        /// </summary>
        public string RequiredMessage = "Fields designated in <b>bold</b> are obligatory";

        // Node Tree Types
        public string ContentPageTree = "Content Page Tree";
        public string MediaCategoryTree = "Media Category Tree";
        public string CategoryTree = "Category Tree";
        public string MediaFileTree = "Media File Tree";

        public string CountryDetails = "Country Details";
        public string CountyDetails = "County Details";
        public string TownDetails = "Town Details";
        public string HelpArticleDetails = "Help Article Details";
        public string AutoCompletionKeywordDetails = "Auto Completion Keyword Details";

        public string ModuleDetails = "Module Details";
        public string ContentPageDetails = "Content Page Details";
        public string XmlSiteMapDetails = "XML Site Map Details";
        public string MediaCategoryDetails = "Media Category Details";

        public string MediaFileDetails = "Media File Details";
        public string AdministratorDetails = "Administrator Details";
        public string PersonalInfromation = "Personal Infromation";
        public string CustomerAttributes = "Customer Attributes";

        public string AccountInfromation = "Account Infromation";
        public string DeliveryAddressDetails = "Delivery Address Details";
        public string SubscriptionDetails = "Subscription Details";
        public string AdvertisementSourceDetails = "Advertisement Source Details";
        public string EmailPreview = "Email Preview";

        public string Recipents = "Recipents";
        public string ManufacturerDetails = "Manufacturer Details";
        public string SupplierDetails = "Supplier Details";
        public string DeliveryChargeDetails = "Delivery Charge Details";
        public string DiscountCodeDetails = "Discount Code Details";

        public string ReviewDetails = "Review Details";
        public string AttributeDetails = "Attribute Details";
        public string CategoryDetails = "Category Details";
        public string CategoryImageDetails = "Category Image Details";
        public string ProductDetails = "Product Details";

        public string ProductKitDetails = "Product Kit Details";
        public string ProductImageDetails = "Product Image Details";
        public string CurrencyDetails = "Currency Details";
        public string StockData = "Stock Data";
        public string ProductMetaData = "Product Meta Data";

        public string Images = "Images";
        public string SupplierData = "Supplier Data";
        public string OrderDetails = "Order Details";
        public string CustomerInformation = "Customer Information";
        public string TotalInformation = "Total Information";

        public string OrderItemDetails = "Order Item Details";
        public string GeneralInfromation = "General Infromation";
        public string SubscriptionInfromation = "Subscription Infromation";
        public string SubscriptionOfferDetails = "Subscription Offer Details";
        public string SitemapFiles = "Sitemap Files";

        public string IndexFile = "Index File";
        public string MediaFiles = "Files";
        public string PermissionLevel = "Permission Level:";
        public string AdminLoginPageTitle = "Login Page";
        public string CoreDashboard = "CORE Dashboard";
        public string LatelyUpdatePageTitle = "What has been up lately";
        public string GoTo = "Go to";
        #region Home Boxes
        public string CreateNewPage = "Create new page";
        public string CreateNewCustomer = "Create new customer";
        public string CreateNewProduct = "Create new product";
        public string CreateNewCategory = "Create new category";
        public string HelpTips = "Help tips";
        #endregion

        #region Last Update
        public string LatelyUpdateShowText = "Show:";
        public string SortBy = "Sort by:";
        public string RecordsPerPage = "Records per Page:";
        public string LatelyUpdateTypeText = "Type";
        public string LatelyUpdateTitleText = "Title";
        public string LatelyUpdateModifiedText = "Modified";
        #endregion

        #region Import Export
        public string ProductImportFile = "File";
        public string ProductImportOptions = "Options";
        #endregion

        #region Products
        public string CustomizeYourKit = "You can customize your kit here";
        public string AssemblyPrice = "Assembly price";
        public string KitDetails = "Product Kit Details";
        public string KitItems = "Items";
        public string KitItem = "Item";
        public string KitCategory = "Category";
        #endregion

        #region Fast track
        public string YourName = "Your name";
        public string YourFriendName = "Your friend's name";
        public string YourFriendEmail = "Your friend's email";
        public string YourMessage = "Your message";
        #endregion

        #region FreeLite
        /// <summary>
        /// The &lt;br/&gt; splits the notice into two lines when rendered as markup.
        /// </summary>
        public string LimitationDescription = "This is the Free Lite version of Core E-Commerce.<br/> Upgrade to the full version to get enhanced features such as customer registration, advanced search and more!";
        public string ViewAllFeatures = "View all features";
        public string BuyFullVersion = "Buy full version";
        #endregion
        #endregion
    }
}
