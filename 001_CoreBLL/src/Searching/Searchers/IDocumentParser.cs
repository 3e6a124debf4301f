/*
 * Declares building a search result from a Lucene document, a featured flag and an optional
 * relevance.
 */
using Core.BLL.Searching.SearchResults;
using Lucene.Net.Documents;

namespace Core.BLL.Searching.Searchers
{
    public interface IDocumentParser
    {
        SearchResult GetSearchResult(Document document, bool isFeatured, float? relevance);
    }
}
