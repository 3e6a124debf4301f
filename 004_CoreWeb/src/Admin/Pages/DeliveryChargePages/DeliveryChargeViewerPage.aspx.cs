/*
 * Delivery charge viewer page that only supplies the base viewer page with its
 * DeliveryChargeViewer control and the delivery charge management module number.
 */
using Core.DBO.Entity.Delivery;
using Core.Web.Admin.Controls.Viewer;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Pages.DeliveryChargePages
{
    public partial class DeliveryChargeViewerPage : Core.Web.Objects.Controls.CoreViewerPage<Core.DBO.Entity.Delivery.DeliveryCharge>
    {
        #region Properties

        protected override IViewerControl<DeliveryCharge> Viewer
        {
            get { return this.DeliveryChargeViewer; }
        }


	    public override int ModuleID
	    {
	        get { return (int)Core.DBO.Static.Modules.DeliveryChargeManagement; }
	    }
        
        #endregion
    }
}
