using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.GiftVoucherPages
{
    public partial class GiftVoucherViewerPage
    {
        protected UpdatePanel GiftVoucherViewerUpdatePanel;

        protected HelpButton HelpButton;

        protected GiftVoucherViewer GiftVoucherViewer;
    }
}
