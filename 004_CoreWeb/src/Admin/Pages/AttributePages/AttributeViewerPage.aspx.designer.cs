namespace Core.Web.Admin.Pages.AttributePages
{
    public partial class AttributeViewerPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel AttributeViewerUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.Viewer.AttributeViewer AttributeViewer;
    } // AttributeViewerPage
} // Core.Web.Admin.Pages.AttributePages
