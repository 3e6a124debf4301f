namespace norteNia.Core.Security
{
    /// <summary>
    /// Access levels, stored by value as PermissionTypeID; a higher value grants more, so levels
    /// are compared with &lt; and &gt;.
    /// </summary>
    public enum PermissionTypes
    {
        Denied = 0,
        Temporarily = 1,
        Read = 2,
        Write = 3,
        Full = 4
    }
}
