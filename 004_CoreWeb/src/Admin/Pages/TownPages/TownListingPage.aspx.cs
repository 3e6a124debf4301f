/*
 * Lists towns through the TownListing control. The row checkbox column appears only when the page
 * permission is higher than Read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Core.Web.Objects.Controls;
using Core.DBO.Entity;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Actions;
using Core.DBO.Static;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Regions;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.TownPages
{
    public class TownListingPage : CoreListingPage<Town>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel TownListingUpdatePanel;
        protected global::Core.Web.Admin.Controls.Listing.TownListing TownListing;

        protected override norteNia.BLL.Controls.ICollectionEditorControl<Town> Listing
        {
            get { return TownListing; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.TownManagement; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Read-only users get no checkboxes; every level ordered above Read shows them.
            Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
        }
    }
}
