namespace Core.Web.Admin.Pages.CategoryPages
{
    public partial class CategoryEditorPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel CategoryEditorUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.TabMenu.CategoryTabItem DetailsTab;
        protected global::Core.Web.Admin.Controls.Editor.CategoryEditor CategoryEditor;
        protected global::Core.Web.Admin.Controls.TabMenu.CategoryTabItem CategoryProductsTab;
        protected global::Core.Web.Admin.Controls.Binding.CategoryProductsEditor CategoryProductsEditor;
    } // CategoryEditorPage
} // Core.Web.Admin.Pages.CategoryPages
