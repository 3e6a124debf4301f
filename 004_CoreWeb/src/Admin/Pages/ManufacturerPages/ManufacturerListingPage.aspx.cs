/*
 * Manufacturer listing page that binds the base listing logic to the ManufacturerListing control
 * and module number. On each load it decides whether rows get a check-box column.
 */
using Core.DBO.Entity.Products;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.BLL.Security.DTO.Menu;
using System;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.ManufacturerPages
{
    public partial class ManufacturerListingPage : Core.Web.Objects.Controls.CoreListingPage<Core.DBO.Entity.Products.Manufacturer>
    {
		#region Properties
        
        protected override ICollectionEditorControl<Core.DBO.Entity.Products.Manufacturer> Listing
        {
            get { return this.ManufacturerListing; }
        }


	    public override int ModuleID
	    {
	        get { return (int)Core.DBO.Static.Modules.ManufacturerManagement; }
	    }
		#endregion
		
        #region Event handlers
		#region Base events

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

            // True only for permissions ranked above Read in PermissionTypes, so read-only users
            // see no check-box column.
            this.Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
        }

		#endregion
		#endregion
    }
}
