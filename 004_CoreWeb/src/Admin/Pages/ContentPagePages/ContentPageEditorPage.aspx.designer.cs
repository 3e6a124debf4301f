namespace Core.Web.Admin.Pages.ContentPagePages
{
    public partial class ContentPageEditorPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel ContentPageEditorUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.TabMenu.ContentPageTabItem DetailsTab;
        protected global::Core.Web.Admin.Controls.Editor.ContentPageEditor ContentPageEditor;
    } // ContentPageEditorPage
} // Core.Web.Admin.Pages.ContentPagePages
