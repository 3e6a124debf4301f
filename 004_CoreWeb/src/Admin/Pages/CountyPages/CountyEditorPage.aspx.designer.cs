namespace Core.Web.Admin.Pages.CountyPages
{
    public partial class CountyEditorPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel CountyEditorUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.TabMenu.CountyTabItem DetailsTab;
        protected global::Core.Web.Admin.Controls.Editor.CountyEditor CountyEditor;
    } // CountyEditorPage
} // Core.Web.Admin.Pages.CountyPages
