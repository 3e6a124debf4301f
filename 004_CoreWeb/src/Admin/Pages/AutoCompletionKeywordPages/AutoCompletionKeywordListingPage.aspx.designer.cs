namespace Core.Web.Admin.Pages.AutoCompletionKeywordPages
{
    public partial class AutoCompletionKeywordListingPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel AutoCompletionKeywordListingUpdatePanel;
        protected global::Core.Web.Admin.Controls.Listing.AutoCompletionKeywordListing AutoCompletionKeywordListing;
    } // AutoCompletionKeywordListingPage
} // Core.Web.Admin.Pages.AutoCompletionKeywordPages
