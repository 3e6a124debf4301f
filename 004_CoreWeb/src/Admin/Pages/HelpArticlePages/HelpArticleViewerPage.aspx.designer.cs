using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.HelpArticlePages
{
    public partial class HelpArticleViewerPage
    {
        protected UpdatePanel HelpArticleViewerUpdatePanel;

        protected HelpArticleViewer HelpArticleViewer;

        protected HelpButton HelpButton;
    }
}
