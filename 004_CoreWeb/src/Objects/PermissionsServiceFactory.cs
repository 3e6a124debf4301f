/*
 * Supplies the permission service set as existing singletons: the account and permission services
 * from the security service layer, and the module service from ModulesCollection.
 */
namespace Core.Web.Objects
{
	using Core.DBO.Service.Security;
	using norteNia.BLL.Security;
	using norteNia.Core.Security;
	using Core.DBO.Static;

	public class PermissionsServiceFactory : IPermissionServiceFactory
	{
		public IAccountService AccountService
		{
			get { return Core.DBO.Service.Security.AccountService.Instance; }
		}

		public IPermissionsService PermissionsService
		{
			get { return Core.DBO.Service.Security.PermissionsService.Instance; }
		}

		public IModuleService ModuleService
		{
			get { return ModulesCollection.Instance; }
		}
	}
}
