namespace Core.Web.Admin.Pages.ProductImagePages {
    
    
    public partial class ProductImageViewerPage {
        
        /// <summary>
        /// ProductImageViewerUpdatePanel control.
        /// </summary>
        protected global::norteNia.BLL.Ajax.UpdatePanel ProductImageViewerUpdatePanel;
        
        /// <summary>
        /// ProductImageViewer control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Viewer.ProductImageViewer ProductImageViewer;
        
        /// <summary>
        /// HelpButton control.
        /// </summary>
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
    }
}
