namespace Core.Web.Admin.Pages.ModulePages
{
    public partial class ModuleEditorPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel ModuleEditorUpdatePanel;

        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

        protected global::Core.Web.Admin.Controls.TabMenu.ModuleTabItem DetailsTab;

        protected global::Core.Web.Admin.Controls.Editor.ModuleEditor ModuleEditor;
    }
}
