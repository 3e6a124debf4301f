namespace Core.Web.Admin.Pages.CategoryPages
{
    public partial class CategoryReorderPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel CategoryListingUpdatePanel;
        protected global::Core.Web.Admin.Controls.Trees.CategoryTree CategoryTreeControl;
        protected global::Core.Web.Admin.Controls.VerticalToolbar VerticalToolbar;
    } // CategoryReorderPage
} // Core.Web.Admin.Pages.CategoryPages
