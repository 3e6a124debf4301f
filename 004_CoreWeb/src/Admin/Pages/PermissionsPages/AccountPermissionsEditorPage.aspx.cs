/*
 * Editor page for one module's per-account permissions, with the module chosen by the ID in the
 * URL. During PreInit it parses that ID from the raw URL and validates the URL context. It then
 * makes the module the current Module in the shared entity storage and validates that storage. The
 * page title and breadcrumbs read this state later, and any URL that does not fit the pattern
 * sends the user to the admin default page.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Core.DBO.Config.Security;
using Core.DBO.Entity.Security;
using Core.DBO.Static;

using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;

using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;

using Config = norteNia.Core.Config.Constants.Config<Core.DBO.Config.Security.ModuleAccountPermissionsConfig>;


namespace Core.Web.Admin.Pages.PermissionsPages
{


	[Description("Module permissions for account")]
	public partial class AccountPermissionsEditorPage : BaseManagementPage, IModulePage, IBreadCrumbsSource
	{

		/// <summary>
		/// Matches a URL ending in admin/permissions/accounts/{id}/edit.aspx or .../edit/, with an
		/// optional sign on the ID. For example, /admin/permissions/accounts/12/edit.aspx gives
		/// moduleID "12". The $ anchor means nothing may follow.
		/// </summary>
		private readonly Regex accountPermissionsUrlPattern = new Regex("admin/permissions/accounts/(?<moduleID>[+-]?\\d+)/edit(.aspx|/)$",
		                                                                RegexOptions.RightToLeft);

		private int urlModuleID;

		/// <summary>
		/// Backed by Global.EntityStorage, so the module set here is seen by any code that reads
		/// the Module bean's current item.
		/// </summary>
		private Module CurrentModule
		{
			get { return Global.EntityStorage.GetBean<Core.DBO.Entity.Security.Module>().CurrentItem; }
			set { Global.EntityStorage.GetBean<Core.DBO.Entity.Security.Module>().CurrentItem = value; }
		}

		protected string PageTitle
		{
			get
			{
				string moduleTitle = TextUtility.FormatText(CurrentModule.ToString());
				string pageTitle = string.Format(Config<UI>.Current.EditRolePermissionsPageTitleTemplate, moduleTitle);
				return pageTitle;
			}
		}

		public List<BreadCrumbsItem> Path
		{
			get { return BuildBreadCrumbs(); }
		}

		#region Overriden Properties

		public override int ModuleID
		{
			get { return (int)Modules.PermissionManagement; }
		}

		#endregion

		#region Event Handlers

		protected override void OnPreInit(System.EventArgs e)
		{
			base.OnPreInit(e);

			// Order matters: urlModuleID must be parsed before the validator and the module lookup
			// use it, and the storage is checked only after it has been filled.
			ParseUrl();
			ValidateUrlContext();
			UpdateEntityStorageByUrl();
			ValidateEntityStorage();
		}

		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);

			DetailsTab.Title = Config.Current.AccountPermissionsTabTitle;
		}

		#endregion

		#region Methods

		private void ParseUrl()
		{
			Match urlMatch = accountPermissionsUrlPattern.Match(Request.RawUrl);
			if (!urlMatch.Success) Response.Redirect(UrlBuilder.AdminDefaulPage);

			Group moduleIdGroup = urlMatch.Groups["moduleID"];
			if (!moduleIdGroup.Success) Response.Redirect(UrlBuilder.AdminDefaulPage);
			// An ID too large for int, such as 99999999999, also fails TryParse and redirects.
			if (!int.TryParse(moduleIdGroup.Value, out urlModuleID)) Response.Redirect(UrlBuilder.AdminDefaulPage);
		}

		private void ValidateUrlContext()
		{
			UrlContextValidator.ValidatePermissionsEditorUrlContext(Global.AdminUrlFactory.CreateBuilder(), Context, urlModuleID);
		}

		private void UpdateEntityStorageByUrl()
		{
			Module module = ModulesCollection.Instance.GetModule(urlModuleID) as Module;
			CurrentModule = module;
		}

		private void ValidateEntityStorage()
		{
			EntityStorageValidator.ValidatePermissionsEditorEntityStorage(Global.AdminUrlFactory.CreateBuilder(),
			                                                              Context, Global.EntityStorage);
		}

		protected List<BreadCrumbsItem> BuildBreadCrumbs()
		{
			return BreadCrumbsBuilder.BuildRolePermissionsBreadCrumbs(Global.AdminUrlFactory.CreateBuilder(), urlModuleID);
		}

		#endregion

	}
}
