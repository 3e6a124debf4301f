/*
 * Lists modules for permission management. The listing's two edit events become navigation to the
 * role or the account permissions editor for the chosen module ID. The base URL-context check is
 * switched off and no toolbar buttons are added.
 */
using System.ComponentModel;

using Core.DBO.Entity.Security;

using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;

using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.EventArguments;
using norteNia.Core.Security;


namespace Core.Web.Admin.Pages.PermissionsPages
{


	[Description("Module Permissions")]
	public partial class PermissionsListingPage : CoreListingPage<Module>
	{

		#region Overriden Properties

		protected override ICollectionEditorControl<Module> Listing
		{
			get { return PermissionsListing; }
		}

		public override int ModuleID
		{
			get { return (int)Core.DBO.Static.Modules.PermissionManagement; }
		}

		#endregion

		protected override void ValidateUrlContext(IUrlContext context)
		{
			//do not validate
		}

		#region Event Handlers

		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);

			PermissionsListing.RolePermissionsEditing += RolePermissionsEditingHandler;
			PermissionsListing.AccountPermissionsEditing += AccountPermissionsEditingHandler;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// Row checkboxes are shown only for permissions above Read.
			Listing.ShowCheckBoxColumn = PagePermissions > PermissionTypes.Read;
		}

		private void RolePermissionsEditingHandler(object sender, EventArgs<int> e)
		{
			// e.Item carries the module ID that is built into the editor URL.
			string newUrl = Core.Web.Objects.Utility.UrlBuilder.GetRolePermissionsEditorUrl(e.Item);
			GoToPage(newUrl);
		}

		private void AccountPermissionsEditingHandler(object sender, EventArgs<int> e)
		{
            string newUrl = Core.Web.Objects.Utility.UrlBuilder.GetAccountPermissionsEditorUrl(e.Item);
            GoToPage(newUrl);
		}

		#endregion

		#region Overriden Methods

        /// <summary>
        /// Empty override, so no buttons are put on the toolbars.
        /// </summary>
        protected override void AddActionButtons()
        { 
        }

		#endregion

	}

}
