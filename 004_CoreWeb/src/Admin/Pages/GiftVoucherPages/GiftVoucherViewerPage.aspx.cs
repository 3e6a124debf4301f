/*
 * Gift voucher viewer page that supplies its GiftVoucherViewer control and module number to the
 * base viewer. On init it publishes the viewed voucher's product as the current Product in the
 * shared entity storage.
 */
using System;
using Core.Web.Admin.Controls.Viewer;
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Static;
using Core.DBO.Entity.Products;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Pages.GiftVoucherPages
{
    public partial class GiftVoucherViewerPage : Core.Web.Objects.Controls.CoreViewerPage<Core.DBO.Entity.GiftVouchers.GiftVoucher>
    {
        #region Properties

        protected override IViewerControl<GiftVoucher> Viewer
        {
            get { return this.GiftVoucherViewer; }
        }


	    public override int ModuleID
	    {
	        get { return (int)Modules.GiftVoucherManagement; }
	    }
        
        #endregion

        #region Methods
        #region Base Methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // When no voucher is loaded, the assignment is skipped and the previous current
            // Product stays in storage.
            if (Viewer.Entity != null)
            {
                Global.EntityStorage.GetBean<Product>().CurrentItem = Viewer.Entity.Product;
            }
        }

        #endregion
        #endregion
    }
}
