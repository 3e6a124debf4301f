/*
 * Editor page for one module's permissions by role, with the module taken from the ID in the URL.
 * PreInit parses the ID from the raw URL and checks the URL context against it. It then looks up
 * the module, stores it as the current Module in the shared entity storage and validates the
 * storage. PageTitle and the breadcrumbs read that state afterwards, so they depend on PreInit
 * having run. A URL that does not fit is redirected to the admin default page.
 */
using System.Collections.Generic;
using System.ComponentModel;

using System.Text.RegularExpressions;
using System.Web;

using Core.DBO.Config.Security;
using Core.DBO.Entity.Security;

using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Constants;
using Core.Web.Constants.UI;

using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;

using norteNia.BLL.Controls;
using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;

using Config = norteNia.Core.Config.Constants.Config<Core.DBO.Config.Security.ModuleAccountTypePermissionsConfig>;


namespace Core.Web.Admin.Pages.PermissionsPages
{


	[Description("Module permissions for user type")]
	public partial class RolePermissionsEditorPage : BaseManagementPage, IModulePage, IBreadCrumbsSource
	{

		/// <summary>
		/// Matches a URL ending in admin/permissions/roles/{id}/edit.aspx or .../edit/, with an
		/// optional sign, so /admin/permissions/roles/-3/edit/ gives moduleID "-3". The $ anchor
		/// means nothing may follow edit.
		/// </summary>
		private readonly Regex rolePermissionsUrlPattern = new Regex("admin/permissions/roles/(?<moduleID>[+-]?\\d+)/edit(.aspx|/)$",
		                                                             RegexOptions.RightToLeft);

		private int urlModuleID;

		/// <summary>
		/// Lives in Global.EntityStorage, so the module set here is shared with any code that reads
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

			// urlModuleID must be parsed first because the context check and the lookup both use
			// it, and the storage is validated only after it has been updated.
			ParseUrl();
			ValidateUrlContext();
			UpdateEntityStorageByUrl();
			ValidateEntityStorage();
		}

		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);

			DetailsTab.Title = Config.Current.RolePermissionsTabTitle;
		}

		#endregion

		#region Methods

		private void ParseUrl()
		{
			Match urlMatch = rolePermissionsUrlPattern.Match(Request.RawUrl);
			// A failed match, a missing group or an unparsable number each redirect to the admin
			// default page.
			if (!urlMatch.Success) Response.Redirect(UrlBuilder.AdminDefaulPage);

			Group moduleIdGroup = urlMatch.Groups["moduleID"];
			if (!moduleIdGroup.Success) Response.Redirect(UrlBuilder.AdminDefaulPage);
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
