/*
 * Works out permission types from an optional account, role and module, and builds login URLs for
 * pages.
 */
using norteNia.Core.Security;

namespace norteNia.BLL.Security
{
    public interface IPermissionsService
    {
        PermissionTypes GetPermissions(int? accountID, int? roleID, int? moduleID);
        string GetLoginUrl(int? moduleID, PermissionTypes permissionsType, string pageUrl);
    }
}
