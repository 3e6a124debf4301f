using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.DeliveryChargePages
{
    public partial class DeliveryChargeViewerPage
    {
        protected UpdatePanel DeliveryChargeViewerUpdatePanel;

        protected DeliveryChargeViewer DeliveryChargeViewer;

        protected HelpButton HelpButton;
    }
}
