namespace Core.Web.Admin.Pages.AutoCompletionKeywordPages
{
    public partial class AutoCompletionKeywordViewerPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel AutoCompletionKeywordViewerUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.Viewer.AutoCompletionKeywordViewer AutoCompletionKeywordViewer;
    } // AutoCompletionKeywordViewerPage
} // Core.Web.Admin.Pages.AutoCompletionKeywordPages
