namespace Core.Web.Admin.Pages.AutoCompletionKeywordPages
{
    public partial class AutoCompletionKeywordEditorPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel AutoCompletionKeywordEditorUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.TabMenu.AutoCompletionKeywordTabItem DetailsTab;
        protected global::Core.Web.Admin.Controls.Editor.AutoCompletionKeywordEditor AutoCompletionKeywordEditor;
        protected global::Core.Web.Admin.Controls.TabMenu.AutoCompletionKeywordTabItem CategoriesTab;
        protected global::Core.Web.Admin.Controls.Binding.AutoCompletionKeywords.AutoCompletedCategoriesEditor AutoCompletedCategories;
        protected global::Core.Web.Admin.Controls.TabMenu.AutoCompletionKeywordTabItem ContentPagesTab;
        protected global::Core.Web.Admin.Controls.Binding.AutoCompletionKeywords.AutoCompletedContentPagesEditor AutoCompletedContentPages;
        protected global::Core.Web.Admin.Controls.TabMenu.AutoCompletionKeywordTabItem ProductsTab;
        protected global::Core.Web.Admin.Controls.Binding.AutoCompletionKeywords.AutoCompletedProductsEditor AutoCompletedProducts;
    } // AutoCompletionKeywordEditorPage
} // Core.Web.Admin.Pages.AutoCompletionKeywordPages
