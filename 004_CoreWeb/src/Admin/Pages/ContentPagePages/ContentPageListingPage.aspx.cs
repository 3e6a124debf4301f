/*
 * Lists content pages in a tree control through the generic listing page. OnInit tells the tree
 * which property decides whether an item can be selected, and OnLoad shows checkboxes only above
 * read permission.
 */
namespace Core.Web.Admin.Pages.ContentPagePages
{
    using norteNia.BLL.Controls;
    using Core.DBO.Entity.Content;
    using Core.Web.Admin.Controls.Listing;
    using Core.Web.Admin.Controls.Trees;
    using System;
    using norteNia.Core.Security;

    public partial class ContentPageListingPage : Core.Web.Objects.Controls.CoreListingPage<DBO.Entity.Content.ContentPage>
    {
        #region Overriden Properties

        /// <summary>
        /// The listing here is the content page tree control.
        /// </summary>
        protected override ICollectionEditorControl<DBO.Entity.Content.ContentPage> Listing
        {
            get
            {
                return this.ContentPageTreeControl;
            }
        } // Listing


        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.ContentPageManagement;
            }
        } // ModuleID

        #endregion

        #region Overriden Methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // set the filtering property, for which the filtering will work
            this.ContentPageTreeControl.SelectablePropertyName = "CanBeDeleted";
        } // OnInit


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Checkboxes appear only for a permission level above Read.
            this.Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
        } // OnLoad

        #endregion
    } // ContentPageListingPage
} // Core.Web.Admin.Pages.ContentPagePages
