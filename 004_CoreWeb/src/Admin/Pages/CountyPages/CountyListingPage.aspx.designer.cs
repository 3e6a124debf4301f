namespace Core.Web.Admin.Pages.CountyPages
{
    public partial class CountyListingPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel CountyListingUpdatePanel;
        protected global::Core.Web.Admin.Controls.Listing.CountyListing CountyListing;
    } // CountyListingPage
} // Core.Web.Admin.Pages.CountyPages
