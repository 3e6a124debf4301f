namespace Core.Web
{
    public partial class SearchResults
    {
        protected global::Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;

        protected global::Core.Web.Controls.SearchResult.SearchResultListing SearchResultListing;
    }
}
