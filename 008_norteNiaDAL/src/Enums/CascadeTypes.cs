namespace norteNia.DAL.Enums
{
    /// <summary>
    /// Whether an operation carries on to related objects.
    /// </summary>
    public enum CascadeTypes
    {
        None,                
        Cascade,             
    }
}
