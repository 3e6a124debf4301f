namespace Core.Web.Controls.SearchResult.SearchResultRepeaterItems
{
    using Core.BLL.Searching.SearchResults;
    using Core.DBO.Entity;

    /// <summary>
    /// Row of the search results; the listing gives it its document and, when the row asks for
    /// it, the entity from the database.
    /// </summary>
    public interface ISearchResultRepeaterItem
    {
        SearchResult Document { get; set; }

        ISearchableItem DatabaseItem { get; set; }

        bool DatabaseItemRequired { get; }
    }
}
