namespace Core.Web.Admin.Pages.ProductKitPages {
    
    
    public partial class ProductKitListingPage {
        
        /// <summary>
        /// ProductKitListingUpdatePanel control.
        /// </summary>
        protected global::norteNia.BLL.Ajax.UpdatePanel ProductKitListingUpdatePanel;
        
        /// <summary>
        /// ProductKitListing control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Listing.ProductKitListing ProductKitListing;
    }
}
