/*
 * Lists categories in a tree control through the generic listing page. It adds a reorder button
 * after the base buttons and, on load, shows selection checkboxes only when the user's permission
 * is above read.
 */
namespace Core.Web.Admin.Pages.CategoryPages
{
    using Core.DBO.Entity.Categories;
    using Core.Web.Admin.Controls;
    using Core.Web.Admin.Controls.Listing;
    using Core.Web.Admin.Controls.Trees;
    using Core.Web.Objects.Actions;
    using Core.Web.Objects.Actions.Categories;
    using Core.Web.Objects.Controls;
    using System;
    using norteNia.BLL;
    using norteNia.BLL.Controls;
    using norteNia.BLL.Security;
    using norteNia.BLL.Utilities;
    using norteNia.BLL.Web;
    using norteNia.BLL.Web.UrlBuilding;
    using norteNia.Core.Config.Constants;
    using Core.DBO;
    using norteNia.Core.Security;

    public partial class CategoryListingPage : CoreListingPage<Category>
    {
        #region Overriden Properties

        /// <summary>
        /// The listing here is the category tree control, not a flat list.
        /// </summary>
        protected override ICollectionEditorControl<Category> Listing
        {
            get
            {
                return this.CategoryTreeControl;
            }
        } // Listing


        /// <summary>
        /// Uses the same module as the other category pages.
        /// </summary>
        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.CategoryManagement;
            }
        } // ModuleID

        #endregion

        #region Overriden Methods

        protected override void AddActionButtons()
        {
            base.AddActionButtons();

            // The action is passed to AddButton directly, without the ActionButton wrapper used on
            // other pages. VerticalToolbar must exist at this point.
            this.VerticalToolbar.AddButton(new ReorderCategoriesAction(this));
        } // AddActionButtons


        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // Checkboxes appear only for a permission level above Read.
            this.Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
        } // OnLoad

        #endregion
    } // CategoryListingPage
} // Core.Web.Admin.Pages.CategoryPages
