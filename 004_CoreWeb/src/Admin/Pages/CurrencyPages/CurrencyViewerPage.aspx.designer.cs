using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.CurrencyPages
{
    public partial class CurrencyViewerPage
    {
        protected UpdatePanel CurrencyViewerUpdatePanel;

        protected HelpButton HelpButton;

        protected CurrencyViewer CurrencyViewer;
    }
}
