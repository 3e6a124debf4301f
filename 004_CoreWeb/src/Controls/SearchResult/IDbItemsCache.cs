namespace Core.Web.Controls.SearchResult
{
    using Core.DBO.Entity;
    using Core.DBO.Static;

    /// <summary>
    /// Loads the entities of search results from the database in one go: the items are
    /// registered first, FillCache loads them, and GetDatabaseItem hands them out.
    /// </summary>
    public interface IDbItemsCache
    {
        void RegisterItem(EntityType entityType, int entityID);

        void FillCache();

        ISearchableItem GetDatabaseItem(EntityType entityType, int entityID);
    }
}
