/*
 * Declares in-place sorting of a search result list by a DAL sort order.
 */
using System.Collections.Generic;
using norteNia.DAL.Queries.Orders;

namespace Core.BLL.Searching.SearchResults
{
    public interface ISearchResultsSorter
    {
        void Sort(List<SearchResult> searchResults, Order sortOrder);
    }
}
