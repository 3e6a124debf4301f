/*
 * Declares the conversion of a searchable item into a search result.
 */
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity;

namespace Core.BLL.Searching.SearchResultCreation
{
    public interface IEntityConverter
    {
        SearchResult GetSearchResult(ISearchableItem item);
    }
}
