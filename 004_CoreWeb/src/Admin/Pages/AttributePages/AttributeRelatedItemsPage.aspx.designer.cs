namespace Core.Web.Admin.Pages.AttributePages
{
    public partial class AttributeRelatedItemsPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel RelatedCategoriesUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::norteNia.Controls.Tabs.TabContainer TabContainer;
        protected global::norteNia.Controls.Tabs.TabItem CategoriesTab;
        protected global::Core.Web.Admin.Controls.Binding.Attributes.AttributeCategoriesEditor RelatedCategories;
        protected global::Core.Web.Admin.Controls.VerticalToolbar VerticalToolbar;
    } // AttributeRelatedItemsPage
} // Core.Web.Admin.Pages.AttributePages
