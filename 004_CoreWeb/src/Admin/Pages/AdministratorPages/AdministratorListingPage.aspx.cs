/*
 * Admin listing page for administrators, built on CoreListingPage with an AdministratorListing
 * control. It swaps the generic new-item button for NewAdministratorAction and keeps a
 * delete-selected button, placing both on whichever horizontal toolbars exist. The selection
 * checkbox column is shown only above read permission.
 */
using System;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Controls;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.Web.Objects.Actions.Administrators;
using Core.Web.Admin.Controls;
using Core.Web.Objects.Actions;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.AdministratorPages
{
    public class AdministratorListingPage : CoreListingPage<Administrator>
    {
        protected UpdatePanel AdministratorListingUpdatePanel;
        protected AdministratorListing AdministratorListing;

        protected override ICollectionEditorControl<Administrator> Listing
        {
            get { return AdministratorListing; }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Modules.AdministratorManagement;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // This is set on each load, after base.OnLoad, from the page's current permission
            // level.
            Listing.ShowCheckBoxColumn = PagePermissions > PermissionTypes.Read;
        }

        /// <summary>
        /// base.AddActionButtons is not called, so the generic NewAction&lt;T&gt; never appears.
        /// CoreListingPage.OnInit is what invokes this method.
        /// </summary>
        protected override void AddActionButtons()
        {
            ActionButton newButton = new ActionButton(new NewAdministratorAction(this));
            ActionButton deleteButton = new ActionButton(new DeleteSelectedItemsAction<Administrator>(Listing));

            if (TopToolbar != null)
            {
                TopToolbar.AddButton(newButton);
                TopToolbar.AddButton(deleteButton);
            }

            if (BottomToolbar != null)
            {
                BottomToolbar.AddButton(newButton);
                BottomToolbar.AddButton(deleteButton);
            }
        }
    }
}
