namespace Core.Web.Admin.Pages.ManufacturerPages
{
    public partial class ManufacturerViewerPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel ManufacturerViewerUpdatePanel;

        protected global::Core.Web.Admin.Controls.Viewer.ManufacturerViewer ManufacturerViewer;

        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
    }
}
