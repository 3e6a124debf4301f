namespace Core.Web.Admin.Pages.ProductImagePages {
    
    
    public partial class ProductImageEditorPage {
        
        /// <summary>
        /// ProductImageEditorUpdatePanel control.
        /// </summary>
        protected global::norteNia.BLL.Ajax.UpdatePanel ProductImageEditorUpdatePanel;
        
        /// <summary>
        /// HelpButton control.
        /// </summary>
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        
        /// <summary>
        /// DetailsTab control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.TabMenu.ProductImageTabItem DetailsTab;
        
        /// <summary>
        /// ProductImageEditor control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Editor.ProductImageEditor ProductImageEditor;
    }
}
