namespace norteNia.DAL.Enums
{
    /// <summary>
    /// Whether an operation carries on to related objects.
    /// </summary>
    public enum CascadeTypes
    {
        None,                
        Cascade,             
        /// <summary>
        /// All and Delete are other names for Cascade, as some callers name it.
        /// </summary>
        All = Cascade,
        Delete = Cascade,
    }
}
