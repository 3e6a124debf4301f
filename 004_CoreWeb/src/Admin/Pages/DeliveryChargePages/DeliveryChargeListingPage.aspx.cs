/*
 * Delivery charge listing page that binds the base listing logic to the DeliveryChargeListing
 * control and module number. On each load it decides whether rows get a check-box column.
 */
using Core.DBO.Entity.Delivery;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.BLL.Security.DTO.Menu;
using System;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.DeliveryChargePages
{
    public partial class DeliveryChargeListingPage : Core.Web.Objects.Controls.CoreListingPage<Core.DBO.Entity.Delivery.DeliveryCharge>
    {
		#region Properties
        
        protected override ICollectionEditorControl<Core.DBO.Entity.Delivery.DeliveryCharge> Listing
        {
            get { return this.DeliveryChargeListing; }
        }


	    public override int ModuleID
	    {
	        get { return (int)Core.DBO.Static.Modules.DeliveryChargeManagement; }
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
