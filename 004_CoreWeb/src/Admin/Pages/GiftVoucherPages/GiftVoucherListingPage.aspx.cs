/*
 * Gift voucher listing page that only tells the base listing page which control to use
 * (GiftVoucherListing) and which module it belongs to. It does not set the check-box column
 * itself.
 */
using Core.DBO.Entity.GiftVouchers;
using Core.Web.Admin.Controls.Listing;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Pages.GiftVoucherPages
{
    public partial class GiftVoucherListingPage : Core.Web.Objects.Controls.CoreListingPage<Core.DBO.Entity.GiftVouchers.GiftVoucher>
    {
		#region Properties
        
        protected override ICollectionEditorControl<Core.DBO.Entity.GiftVouchers.GiftVoucher> Listing
        {
            get { return this.GiftVoucherListing; }
        }


	    public override int ModuleID
	    {
	        get { return (int)Core.DBO.Static.Modules.GiftVoucherManagement; }
	    }
		#endregion
		
        #region Event handlers

        #endregion
    }
}
