using Core.BLL.Searching;
using Core.DBO.Static;

namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Page of search results: the search request from its address and the kind of results shown.
    /// </summary>
    public interface ISearchResultPage
    {
        SearchRequest CurrentSearchRequest { get; }

        EntityType CurrentEntitySearchType { get; }
    }
}
