/*
 * Lists auto-completion keywords through the generic listing page. It adds new-row and
 * delete-selected buttons to whichever of the top and bottom toolbars exist. On load it shows
 * selection checkboxes only when the user's permission is above read.
 */
namespace Core.Web.Admin.Pages.AutoCompletionKeywordPages
{
    using norteNia.BLL.Controls;
    using Core.Web.Admin.Controls.Listing;
    using Core.Web.Objects.Controls;
    using Core.Web.Objects.Actions;
    using System;
    using norteNia.Core.Security;

    public partial class AutoCompletionKeywordListingPage : CoreListingPage<DBO.Entity.AutoCompletionKeywords.AutoCompletionKeyword>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base listing page its concrete control.
        /// </summary>
        protected override ICollectionEditorControl<DBO.Entity.AutoCompletionKeywords.AutoCompletionKeyword> Listing
        {
            get
            {
                return this.AutoCompletionKeywordListing;
            }
        } // Listing


        /// <summary>
        /// Uses the same module ID as the keyword editor and viewer pages.
        /// </summary>
        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.AutocompleteKeywordsManagement;
            }
        } // ModuleID

        #endregion

        #region Overriden Methods

        /// <summary>
        /// This override does not call the base method. It passes AutoCompletionKeywordListing, the
        /// same object that Listing returns, to both actions.
        /// </summary>
        protected override void AddActionButtons()
        {
            ActionButton newButton    = new ActionButton(new NewListingRowAction<DBO.Entity.AutoCompletionKeywords.AutoCompletionKeyword>(this.AutoCompletionKeywordListing, this.EntityTitle));
            ActionButton deleteButton = new ActionButton(new DeleteSelectedItemsAction<DBO.Entity.AutoCompletionKeywords.AutoCompletionKeyword>(this.AutoCompletionKeywordListing));

            // The same button instances go to both toolbars, and a missing toolbar is skipped.
            if (this.TopToolbar != null)
            {
                this.TopToolbar.AddButton(newButton);
                this.TopToolbar.AddButton(deleteButton);
            }

            if (this.BottomToolbar != null)
            {
                this.BottomToolbar.AddButton(newButton);
                this.BottomToolbar.AddButton(deleteButton);
            }
        } // AddActionButtons


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Checkboxes, and with them item selection for deletion, appear only for a permission
            // level above Read.
            this.Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
        } // OnLoad

        #endregion
    } // AutoCompletionKeywordListingPage
} // Core.Web.Admin.Pages.AutoCompletionKeywordPages
