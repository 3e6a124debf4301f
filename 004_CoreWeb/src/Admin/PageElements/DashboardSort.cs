namespace Core.Web.Admin.PageElements
{
    /// <summary>
    /// Sort orders offered by the recently modified items list; the value is posted by the sort
    /// drop-down.
    /// </summary>
    public enum DashboardSort
    {
        ModificationDateAsc,
        ModificationDateDesc,
        EntityTypeAsc,
        EntityTypeDesc,
        AuthorAsc,
        AuthorDesc
    }
}
