/*
 * Lists suppliers through the SupplierListing control. The row selection checkboxes are shown only
 * to users whose permission for this page is above Read.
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
using Core.DBO.Entity.Products;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.SupplierPages
{
    public class SupplierListingPage : CoreListingPage<Supplier>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel SupplierListingUpdatePanel;
        protected global::Core.Web.Admin.Controls.Listing.SupplierListing SupplierListing;

        protected override norteNia.BLL.Controls.ICollectionEditorControl<Supplier> Listing
        {
            get { return SupplierListing; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.SupplierManagement; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The check is strictly greater-than: Read alone hides the checkbox column, and any
            // higher permission shows it.
            Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
        }
    }
}
