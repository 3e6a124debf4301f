namespace Core.Web.Admin.Pages.CategoryPages
{
    public partial class CategoryViewerPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel CategoryViewerUpdatePanel;
        protected global::Core.Web.Admin.Controls.Viewer.CategoryViewer CategoryViewer;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
    } // CategoryViewerPage
} // Core.Web.Admin.Pages.CategoryPages
