/*
 * Discount code viewer page that only supplies the base viewer page with its DiscountCodeViewer
 * control and the discount code management module number.
 */
using Core.DBO.Entity.Discount;
using Core.Web.Admin.Controls.Viewer;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Pages.DiscountCodePages
{
    public partial class DiscountCodeViewerPage : Core.Web.Objects.Controls.CoreViewerPage<Core.DBO.Entity.Discount.DiscountCode>
    {
        #region Properties

        protected override IViewerControl<DiscountCode> Viewer
        {
            get { return this.DiscountCodeViewer; }
        }


	    public override int ModuleID
	    {
	        get { return (int)Core.DBO.Static.Modules.DiscountCodeManagement; }
	    }
        
        #endregion
    }
}
