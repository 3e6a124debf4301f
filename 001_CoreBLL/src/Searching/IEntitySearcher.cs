/*
 * Declares a searcher that holds a featured-entities searcher, an indexed-entities searcher and a
 * list of result filters, and can return results for one entity type.
 */
using System.Collections.Generic;
using Core.BLL.Searching.SearchResults;
using Core.DBO.Static;

namespace Core.BLL.Searching
{
    public interface IEntitySearcher : ISimpleEntitySearcher
    {
        ISimpleEntitySearcher FeaturedEntitiesSearcher { get; set; }

        ISimpleEntitySearcher IndexedEntitiesSearcher { get; set; }

        IList<ISearchFilter> Filters { get; set; }

        List<SearchResult> GetSearchResultsForOneType(EntityType entitySearchType);
    }
}
