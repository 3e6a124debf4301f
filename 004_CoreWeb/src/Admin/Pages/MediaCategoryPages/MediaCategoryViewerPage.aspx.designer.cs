namespace Core.Web.Admin.Pages.MediaCategoryPages
{
    public partial class MediaCategoryViewerPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel MediaCategoryViewerUpdatePanel;

        protected global::Core.Web.Admin.Controls.Viewer.MediaCategoryViewer MediaCategoryViewer;

        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
    }
}
