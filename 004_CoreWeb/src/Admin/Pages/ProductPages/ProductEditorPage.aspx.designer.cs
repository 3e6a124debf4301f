namespace Core.Web.Admin.Pages.ProductPages {
    
    
    public partial class ProductEditorPage {
        
        /// <summary>
        /// ProductEditorUpdatePanel control.
        /// </summary>
        protected global::norteNia.BLL.Ajax.UpdatePanel ProductEditorUpdatePanel;
        
        /// <summary>
        /// HelpButton control.
        /// </summary>
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        
        /// <summary>
        /// DetailsTab control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.TabMenu.ProductTabItem DetailsTab;
        
        /// <summary>
        /// ProductEditor control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Editor.ProductEditor ProductEditor;
        
        /// <summary>
        /// RelatedAttributesTab control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.TabMenu.ProductTabItem RelatedAttributesTab;
        
        /// <summary>
        /// RelatedAttributes control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Binding.Products.ProductAttibutesEditor RelatedAttributes;
        
        /// <summary>
        /// RelatedCategoriesTab control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.TabMenu.ProductTabItem RelatedCategoriesTab;
        
        /// <summary>
        /// ProductCategories control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Binding.Products.ProductCategoriesEditor ProductCategories;
        
        /// <summary>
        /// RelatedProductsTab control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.TabMenu.ProductTabItem RelatedProductsTab;
        
        /// <summary>
        /// RelatedProducts control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Binding.Products.RelatedProductsEditor RelatedProducts;
    }
}
