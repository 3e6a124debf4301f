namespace Core.Web.Admin.Pages.ProductPages {
    
    
    public partial class ProductListingPage {
        
        /// <summary>
        /// ProductListingUpdatePanel control.
        /// </summary>
        protected global::norteNia.BLL.Ajax.UpdatePanel ProductListingUpdatePanel;
        
        /// <summary>
        /// ProductListing control.
        /// </summary>
        protected global::Core.Web.Admin.Controls.Listing.ProductListing ProductListing;
    }
}
