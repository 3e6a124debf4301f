using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.CustomerPages
{
    public partial class CustomerViewerPage
    {
        protected UpdatePanel CustomerViewerUpdatePanel;

        protected CustomerViewer CustomerViewer;

        protected HelpButton HelpButton;
    }
}
