/*
 * Names the two orders a searcher can be asked for: relevance or title.
 */
namespace Core.BLL.Searching.SearchResults
{
    public enum SearchResultsOrder
    {
        Relevance,
        Title
    }
}
