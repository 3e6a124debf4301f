namespace norteNia.BLL.Web.UrlBuilding
{
    /// <summary>
    /// Chooses which kind of entity link is built or parsed.
    /// </summary>
    public enum PageType
    {
        Listing,
        Editor,
        Viewer,
        NewEntity,

        /// <summary>
        /// Shorter names the site uses for the same values.
        /// </summary>
        Edit = Editor,
        View = Viewer,
        New = NewEntity
    }
}
