/*
 * Declares a hook that adds type-specific values to a search result's custom properties.
 */
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity;

namespace Core.BLL.Searching.SearchResultCreation
{
    public interface ICustomFieldsProvider
    {
        void AddCustomFields(SearchResult searchResult, ISearchableItem item);
    }
}
