namespace Core.Web.Admin.Pages.ProductKitPages {
    
    
    public partial class ProductKitViewerPage {
        
        /// <summary>
        /// ProductKitViewerUpdatePanel control.
        /// </summary>
        protected global::norteNia.BLL.Ajax.UpdatePanel ProductKitViewerUpdatePanel;
        
        /// <summary>
        /// HelpButton control.
        /// </summary>
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        
        /// <summary>
        /// ProductKitViewer control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Viewer.ProductKitViewer ProductKitViewer;
    }
}
