namespace Core.Web.Admin.Pages.ProductImagePages {
    
    
    public partial class ProductImageListingPage {
        
        /// <summary>
        /// ProductImageListingUpdatePanel control.
        /// </summary>
        protected global::norteNia.BLL.Ajax.UpdatePanel ProductImageListingUpdatePanel;
        
        /// <summary>
        /// ProductImageListing control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Listing.ProductImageListing ProductImageListing;
        
        /// <summary>
        /// VerticalToolbar control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.VerticalToolbar VerticalToolbar;
    }
}
