namespace norteNia.BLL.Web.UrlBuilding
{
    /// <summary>
    /// Парсер URL-а
    /// </summary>
    public interface IEntityUrlParser
    {
        /// <summary>
        /// Reads an entity link back into its page type, entity type, ID and parent chain.
        /// </summary>
        IUrlContext ParseClientEntityUrl(string clientEntityUrl);
    }
}
