using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants.UI
{
    /// <summary>
    /// Represents UI for administartor's actions.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/#{c}/Web/ActionsUI.xml")]
    public class ActionsUI : norteNia.Core.Config.Constants.Config<ActionsUI>
    {
        /// <summary>Gets and sets text for "new" action</summary>
        public string NewActionTitle = "New";

        /// <summary>Gets and sets text for new action description</summary>
        public string NewActionDescriptionTemplate = "Create new {0}.";

        /// <summary>Gets and sets text for delete action</summary>
        public string DeleteActionTitle = "Delete";

        /// <summary>Gets and sets description for delete action</summary>
        public string DeleteActionDescriptionTemplate = "Delete selected {0}(s).";

        /// <summary>Gets and sets text for reset action</summary>
        public string ResetActionTitle = "Reset";

        /// <summary>
        /// No description text is defined for this action.
        /// </summary>
        public string LogInActionTitle = "LogIn";

        /// <summary>Gets and sets text for save action</summary>
        public string SaveActionTitle = "Save";

        /// <summary>Gets and sets description for save action</summary>
        public string SaveActionDescription = "Save your changes.";

        /// <summary>Gets and sets text for Cancel action</summary>
        public string CancelActionTitle = "Cancel";

        /// <summary>Gets and sets description for Cancel action</summary>
        public string CancelActionDescription = "Discard your changes.";

        /// <summary>Gets and sets text for Close action</summary>
        public string CloseActionTitle = "Close";

        /// <summary>Gets and sets text for Add action</summary>
        public string AddActionTitle = "Add";

        /// <summary>Gets and sets title for add note action.</summary>
        public string AddNoteActionTitle = "Add";

        /// <summary>Gets and sets description for Close action</summary>
        public string CloseActionDescription = "Close view.";

        /// <summary>Gets and sets text that used as "go to view page action" title</summary>
        public string GoToViewPageActionTitle = "View item details";

        /// <summary>Gets and sets description for "go to view page action"</summary>
        public string GoToViewPageActionDescriptionTemplate = "Go to {0} view details page.";

        /// <summary>Gets and sets description for "go to view page action" when it's disabled</summary>
        public string GoToViewPageActionDescriptionDisabled = "View details page is disabled for new items.";

        /// <summary>Gets and sets text that used as "go to edit page action" title</summary>
        public string GoToEditPageActionTitle = "Edit details";

        /// <summary>Gets and sets description for "go to edit page action"</summary>
        public string GoToEditPageActionDescription = "Go to edit details page.";

        /// <summary>Gets and sets text that used as "go to listing page action" title</summary>
        public string GoToListingPageActionTitle = "Go to listing page";

        /// <summary>Gets and sets description for "go to listing page action"</summary>
        public string GoToListingPageActionDescription = "Go to listing page.";

        /// <summary>Gets and sets text that used as "go to parent action"</summary>
        public string GoToParentActionTitle = "Return to the {0}";

        /// <summary>Gets and sets description for "go to parent action"</summary>
        public string GoToParentActionDescription = "Return to the {0} viewer page.";

        /// <summary>Gets and sets text that used as duplicate products"</summary>
        public string DuplicateProductsActionTitle = "Duplicate";

        /// <summary>Gets and sets description for Duplicate products action"</summary>
        public string DuplicateProductsActionDescription = "Duplicate selected products.";

        /// <summary>
        /// Interactive export and XML export have separate titles and descriptions.
        /// </summary>
        public string GoogleExportActionTitle = "Google Base Export";

        public string GoogleExportActionDescription = "Export selected products to Google Base.";

        public string GoogleBaseXmlExportActionTitle = "Google Base XML Export";

        public string GoogleXmlExportActionDescription = "Google Base XML Export.";

        public string AddImageActionTitle = "Add image";

        public string AddProductImageActionDescription = "Add image to the product.";

        public string AddProductKitImageActionDescription = "Add image to the product kit.";

        public string AddImagesFromLibraryActionTitle = "Add images from media library";

        public string AddProductImagesFromLibraryActionDescription = "Add images to the product from media library.";

        public string AddProductKitImagesFromLibraryActionDescription = "Add images to the product kit from media library.";

        public string ViewImagesActionTitle = "View images";

        public string ViewProductImagesActionDescription = "View images related to the product.";

        public string ViewProductKitImagesActionDescription = "View images related to the product kit.";

        public string AddFileActionTitle = "Add file";

        public string AddFileActionDescription = "Add file to the product.";

        public string ViewFilesActionTitle = "View files";

        public string ViewFilesActionDescription = "View files related to the product.";

        public string EditAttributeValuesActionTitle = "Edit attribute values";

        public string EditAttributeValuesActionDescription = "Edit values related to the attribute.";

        public string ReorderCategoriesActionTitle = "Reorder categories";

        public string ReorderCategoriesActionDescription = "Reorder categories.";

        public string GoToCategoryListingActionTitle = "Return to category listing";

        public string GoToCategoryListingActionDescription = "Return to category listing.";

        public string AddOrderItemActionTitle = "Add order item";
        public string AddOrderItemActionDescription = "Add an item to the order.";

        public string ViewOrderItemsActionTitle = "View order items";
        public string ViewOrderItemsActionDescription = "View items related to the order.";

        public string ResendLinksActionTitle = "Resend links";
        public string ResendLinksActionDescription = "Resend links for downloadable items in the order.";
        /// <summary>
        /// Shown in place of the description when the action is disabled.
        /// </summary>
        public string ResendLinksActionDisabledDescription = "There are no downloadable products among the order items.";

        public string SendEmailActionTitle = "Send";
        public string SendEmailActionDescription = "Send email to recipients.";
        /// <summary>
        /// The action stays disabled until at least one recipient is given.
        /// </summary>
        public string SendEmailActionDisabledDescription = "Please specify at least one recipient.";
        public string SendSelectedEmailsActionTitle = "Send";
        public string SendSelectedEmailsActionDescription = "Send selected emails to recipients.";

        public string AddOfferActionTitle = "Add offer";
        public string AddOfferActionDescription = "Add offer to the subscription.";

        public string ViewOffersActionTitle = "View offers";
        public string ViewOffersActionDescription = "View offers related to the subscription.";

        public string ExportCustomersActionTitle = "Export";
        public string ExportCustomersActionDescription = "Export selected customers.";
        public string ExportCustomersDisabledActionDescription = "Export customers option disabled.";

        public string AddDeliveryAddressActionTitle = "Add delivery address";
        public string AddDeliveryAddressActionDescription = "Add customer delivery address.";

        public string ViewDeliveryAddressesActionTitle = "View delivery addresses";
        public string ViewDeliveryAddressesActionDescription = "View customer delivery addresses.";

        public string EditSiteOptionsActionTitle = "Edit site options";
        public string EditSiteOptionsActionDescription = "Edit module site options.";
        public string EditSiteOptionsDisabledActionDescription = "Module has no features to be edited.";

        public string ExportBackThemeActionTitle = "Export back-end theme";
        public string ExportBackThemeActionDescription = "Export current back end theme.";

        public string ExportFrontThemeActionTitle = "Export front theme";
        public string ExportFrontThemeActionDescription = "Export current front end theme.";

        public string EditHelpArticleModulesActionTitle = "Edit help article modules";
        public string EditHelpArticleModulesActionDescription = "Edit help article modules.";
        /// <summary>
        /// Help articles of type 'DoYouKnow' cannot be linked to modules, so the action is disabled
        /// for them.
        /// </summary>
        public string EditHelpArticleModulesDisabledActionDescription = "'DoYouKnow' help articles can not be assigned to modules.";

        /// <summary>
        /// {0} is the plural name of the related items.
        /// </summary>
        public string EditRelatedItemsActionTitle = "Edit related {0}";
        /// <summary>
        /// {0} is the related items and {1} the owning entity.
        /// </summary>
        public string EditRelatedItemsActionDescription = "Edit {0}, related to the {1}.";
        
        public string NewFileActionTitle = "New File";

        public string NewCategoryActionTitle = "New Category";

        public string NewRelatedAttributeDescription = "Adds related attribute for product.";

        public string AddSubcategoryActionTitle = "Add subcategory";
        public string AddSubcategoryActionDescription = "Add new subcategory.";
        public string NewProductKitItemDescription = "Adds new item to current kit.";

        public string DeleteSelectedOrderItems = "Delete selected order item(s).";

        public string EditOrderItemsTitle = "Edit order items";
        /// <summary>
        /// {0} names the order being edited.
        /// </summary>
        public string EditOrderItemsDescription = "Edit items related to {0}.";

        public string UpdateCurrencyRatesTitle = "Update currency rates";
        public string UpdateCurrencyRatesDescription = "Update selected currency rates.";

        public string EditAttributeRelatedCategoriesActionTitle = "Edit related categories";
        public string EditAttributeRelatedCategoriesActionDescription = "Edit categories, related to the attribute.";
        /// <summary>
        /// Gets and sets embeded role admin permission editor action title.
        /// </summary>
        public string EditRolePermissionsToolTip = "Edit Role Permissions";

        /// <summary>
        /// Gets and sets embeded account admin permission editor action title.
        /// </summary>
        public string EditAccountPermissionsToolTip = "Edit Account Permissions";
    }
}
