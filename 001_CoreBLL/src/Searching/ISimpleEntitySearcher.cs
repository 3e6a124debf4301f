/*
 * Declares a searcher that runs a request in a given order, optionally reversed, and then exposes
 * its results.
 */
using System.Collections.Generic;
using Core.BLL.Searching.SearchResults;

namespace Core.BLL.Searching
{
    public interface ISimpleEntitySearcher
    {
        void SearchDocuments(SearchRequest request, SearchResultsOrder searchResultsOrder, bool sortReversed);

        List<SearchResult> SearchResults { get; }
    }
}
