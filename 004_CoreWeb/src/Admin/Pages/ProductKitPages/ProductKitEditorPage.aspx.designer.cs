namespace Core.Web.Admin.Pages.ProductKitPages {
    
    
    public partial class ProductKitEditorPage {
        
        /// <summary>
        /// ProductKitEditorUpdatePanel control.
        /// </summary>
        protected global::norteNia.BLL.Ajax.UpdatePanel ProductKitEditorUpdatePanel;
        
        /// <summary>
        /// HelpButton control.
        /// </summary>
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        
        /// <summary>
        /// DetailsTab control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.TabMenu.ProductKitTabItem DetailsTab;
        
        /// <summary>
        /// ProductKitEditor control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Editor.ProductKitEditor ProductKitEditor;
        
        /// <summary>
        /// RelatedCategoriesTab control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.TabMenu.ProductKitTabItem RelatedCategoriesTab;
        
        /// <summary>
        /// RelatedCategories control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Binding.Products.ProductCategoriesEditor RelatedCategories;
        
        /// <summary>
        /// KitItemsCategoriesTab control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.TabMenu.ProductKitTabItem KitItemsCategoriesTab;
        
        /// <summary>
        /// InnerCategories control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Binding.ProductKits.ProductKitRelatedCategories InnerCategories;
        
        /// <summary>
        /// ItemsTab control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.TabMenu.ProductKitTabItem ItemsTab;
        
        /// <summary>
        /// KitItems control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Binding.ProductKits.ProductKitItemsEditor KitItems;
    }
}
