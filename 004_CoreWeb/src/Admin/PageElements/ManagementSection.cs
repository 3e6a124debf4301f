namespace Core.Web.Admin.PageElements
{
    /// <summary>
    /// Top-level groups of the admin menu; the value is sent to the client script as a number.
    /// </summary>
    public enum ManagementSection
    {
        Content,
        Users,
        Products,
        Settings,
        Miscellaneous
    }
}
