namespace Core.Web.Admin.Pages.CountyPages
{
    public partial class CountyViewerPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel CountyViewerUpdatePanel;
        protected global::Core.Web.Admin.Controls.Viewer.CountyViewer CountyViewer;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
    } // CountyViewerPage
} // Core.Web.Admin.Pages.CountyPages
