using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.DiscountCodePages
{
    public partial class DiscountCodeViewerPage
    {
        protected UpdatePanel DiscountCodeViewerUpdatePanel;

        protected DiscountCodeViewer DiscountCodeViewer;

        protected HelpButton HelpButton;
    }
}
