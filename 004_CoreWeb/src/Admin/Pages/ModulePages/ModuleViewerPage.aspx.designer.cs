namespace Core.Web.Admin.Pages.ModulePages
{
    public partial class ModuleViewerPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel ModuleViewerUpdatePanel;

        protected global::Core.Web.Admin.Controls.Viewer.ModuleViewer ModuleViewer;

        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
    }
}
