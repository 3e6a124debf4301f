namespace norteNia.DAL.Enums
{
    /// <summary>
    /// Whether an operation carries on to related objects.
    /// </summary>
    public enum CascadeTypes
    {
        None,                
        Cascade,             
        All = Cascade,
        /// <summary>
        /// Only deletes carry on; as a save action it saves nothing related.
        /// </summary>
        Delete,
    }
}
