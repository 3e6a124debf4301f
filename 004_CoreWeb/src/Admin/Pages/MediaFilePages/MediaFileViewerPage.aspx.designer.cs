namespace Core.Web.Admin.Pages.MediaFilePages
{
    public partial class MediaFileViewerPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel MediaFileViewerUpdatePanel;

        protected global::Core.Web.Admin.Controls.Viewer.MediaFileViewer MediaFileViewer;

        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
    }
}
