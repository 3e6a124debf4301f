using norteNia.Core.Security;

namespace norteNia.BLL.Security.DTO.Menu
{
    /// <summary>
    /// Permission levels a menu item (a listing of a module) is compared against.
    /// </summary>
    public static class ItemPermission
    {
        /// <summary>
        /// Viewing only; a page permission above it allows changing the listed items.
        /// </summary>
        public const PermissionTypes View = PermissionTypes.Read;
    }
}
