/*
 * Provides a shared catalogue of the images that administration actions display. Each entry is
 * built once as a static readonly ActionImage from the configured admin action image directory
 * plus a file name. Actions in this document take entries from here when they fill in their
 * ActionDescription. They usually take one enabled image and, where a greyed-out state exists, a
 * matching entry whose file name carries a -dis suffix. Every path is fixed when the type
 * initializes, so changing the configured directory later does not change these values.
 */
using norteNia.Core.Config.Constants;
using norteNia.Core.Config;
using norteNia.BLL.Actions;
using Core.Web.Constants;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions
{
    /// <summary>
    /// Entries are grouped by admin area in regions, and several names point at the same file. For
    /// example, the add-style actions all use add.gif and the view-style actions use view.png, so
    /// replacing one file changes every action that shares it.
    /// </summary>
    public class ImageCollection
    {
        /// <summary>
        /// The class keeps no instance state; callers use the static fields directly, as
        /// NewListingRowAction does with ImageCollection.New.
        /// </summary>
        public ImageCollection()
        {
        }

        /// <summary>
        /// Each path is built by plain string concatenation with no separator added, so
        /// AdminActionsImageDirectory must itself end with the path separator for the file name to
        /// land inside it. Config&lt;Images&gt;.Current is read when the class is first used. If
        /// that read throws, the type initializer fails and every later access to ImageCollection
        /// throws as well.
        /// </summary>
        public static readonly ActionImage New = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "new.gif", 20, 20);
        /// <summary>
        /// Disabled variants are separate entries whose file names differ only by the -dis suffix.
        /// Actions assign them as DisabledImage, as EditSiteOptionsAction does with its pair.
        /// </summary>
        public static readonly ActionImage NewDisabled = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "new-dis.gif", 20, 20);
        public static readonly ActionImage Delete = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "delete.gif", 20, 20);
        public static readonly ActionImage Help = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "help.gif", 20, 20);
        public static readonly ActionImage View = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view.png", 20, 20);
        public static readonly ActionImage ViewDisabled = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view-dis.png", 20, 20);

        #region Products
        /// <summary>
        /// Edit, Return and Listing use the single-argument ActionImage constructor, so they carry
        /// whatever values that overload supplies instead of the explicit 20, 20 used by most
        /// entries.
        /// </summary>
        public static readonly ActionImage Edit = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "edit-details.gif");
        public static readonly ActionImage Return = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "cancel.png");
        public static readonly ActionImage Listing = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view.png");
        public static readonly ActionImage AddVariant = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "add.gif", 20, 20);
        public static readonly ActionImage AddVariantDisabled = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "add-dis.gif", 20, 20);
        public static readonly ActionImage ViewVariants = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view.png", 20, 20);
        public static readonly ActionImage ViewVariantsDisabled = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view-dis.png", 20, 20);
        /// <summary>
        /// DuplicateProducts and GoogleExport share export.gif and both pass 23, 20. AddImage below
        /// does the same, while AddImageDisabled passes 20, 20.
        /// </summary>
        public static readonly ActionImage DuplicateProducts = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "export.gif", 23, 20);
        public static readonly ActionImage GoogleExport = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "export.gif", 23, 20);
        public static readonly ActionImage AddImage = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "add-image.png", 23, 20);
        public static readonly ActionImage AddImageDisabled = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "add-image-dis.png", 20, 20);
        public static readonly ActionImage ViewImages = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view.png", 20, 20);
        public static readonly ActionImage ViewImagesDisabled = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view-dis.png", 20, 20);
        public static readonly ActionImage AddFile = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "add.gif", 20, 20);
        public static readonly ActionImage ViewFiles = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view.png", 20, 20);
        public static readonly ActionImage ViewAttributeValues = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view.png", 20, 20);
        public static readonly ActionImage ReorderCategories = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "reorder-categories.png", 20, 20);
        public static readonly ActionImage GoToCategoryListing = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "back.png", 20, 20);
        #endregion Products

        #region Orders
        /// <summary>
        /// Order item actions reuse the generic add and view files; AddOrderItemAction takes
        /// AddOrderItem as its image.
        /// </summary>
        public static readonly ActionImage AddOrderItem = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "add.gif", 20, 20);
        public static readonly ActionImage ViewOrderItems = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view.png", 20, 20);
        #endregion Orders

        #region Subscriptions
        /// <summary>
        /// ResendLinks and its disabled form use the same export.gif and export-dis.gif pair as
        /// ExportCustomers.
        /// </summary>
        public static readonly ActionImage ResendLinks = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "export.gif", 20, 20);
        public static readonly ActionImage ResendLinksDisabled = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "export-dis.gif", 20, 20);
        public static readonly ActionImage AddOffer = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "add.gif", 20, 20);
        public static readonly ActionImage ViewOffers = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view.png", 20, 20);
        #endregion Subscriptions

        #region Customers
        public static readonly ActionImage ExportCustomers = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "export.gif", 20, 20);
        public static readonly ActionImage ExportCustomersDisabled = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "export-dis.gif", 20, 20);
        public static readonly ActionImage AddDeliveryAddress = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "add.gif", 20, 20);
        public static readonly ActionImage ViewDeliveryAddress = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "view.png", 20, 20);
        #endregion Customers

        #region Shared modules
        public static readonly ActionImage AddSubcategory = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "add.gif", 20, 20);
        public static readonly ActionImage AddSubcategoryDisabled = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "add-dis.gif", 20, 20);
        #endregion Shared modules

        #region Company
        /// <summary>
        /// EditSiteOptionsAction sets this entry as its enabled image and the -dis counterpart as
        /// its disabled image.
        /// </summary>
        public static readonly ActionImage EditSiteOptions = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "edit-details.gif", 20, 20);
        public static readonly ActionImage EditSiteOptionsDisabled = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "edit-details-dis.gif", 20, 20);

        public static readonly ActionImage ExportFrontTheme = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "export.gif", 20, 20);
        public static readonly ActionImage ExportBackTheme = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "export.gif", 20, 20);
        #endregion Company

        #region Help
        public static readonly ActionImage EditHelpArticleModules = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "edit-details.gif", 20, 20);
        public static readonly ActionImage EditHelpArticleModulesDisabled = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "edit-details-dis.gif", 20, 20);
        #endregion Help

        #region Associations
        public static readonly ActionImage EditRelatedItems = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "edit-details.gif", 20, 20);
        #endregion Associations

        #region NewsMail
        /// <summary>
        /// Sending marketing e-mails and, below, updating currency rates both reuse export.gif with
        /// 20, 20.
        /// </summary>
        public static readonly ActionImage SendMarketingEmails = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "export.gif", 20, 20);
        #endregion

        #region Currencies
        public static readonly ActionImage UpdateCurrencyRates = new ActionImage(Config<Images>.Current.AdminActionsImageDirectory + "export.gif", 20, 20);
        #endregion Currencies
    }
}
