/*
 * Single access point for the account, permissions and module services.
 */
namespace norteNia.BLL.Security
{
    public interface IPermissionServiceFactory
    {
        IAccountService AccountService { get; }
        IPermissionsService PermissionsService { get; }
        IModuleService ModuleService { get; }
    }
}
