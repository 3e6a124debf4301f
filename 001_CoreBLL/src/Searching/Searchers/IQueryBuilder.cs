/*
 * Declares turning a search request into a Lucene query.
 */
using Lucene.Net.Search;

namespace Core.BLL.Searching.Searchers
{
    public interface IQueryBuilder
    {
        Query BuildQuery(SearchRequest request);
    }
}
