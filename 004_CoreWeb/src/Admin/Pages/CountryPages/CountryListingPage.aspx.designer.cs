namespace Core.Web.Admin.Pages.CountryPages
{
    public partial class CountryListingPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel CountryListingUpdatePanel;
        protected global::Core.Web.Admin.Controls.Listing.CountryListing CountryListing;
    } // CountryListingPage
} // Core.Web.Admin.Pages.CountryPages
