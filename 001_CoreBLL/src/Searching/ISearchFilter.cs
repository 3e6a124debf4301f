/*
 * Declares a filter that takes search results and returns a filtered list.
 */
using System.Collections.Generic;
using Core.BLL.Searching.SearchResults;

namespace Core.BLL.Searching
{
    public interface ISearchFilter
    {
        List<SearchResult> Filter(IList<SearchResult> items);
    }
}
