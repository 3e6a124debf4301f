namespace Core.Web.Admin.Pages.ContentPagePages
{
    public partial class ContentPageViewerPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel ContentPageViewerUpdatePanel;
        protected global::Core.Web.Admin.Controls.Viewer.ContentPageViewer ContentPageViewer;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
    } // ContentPageViewerPage
} // Core.Web.Admin.Pages.ContentPagePages
