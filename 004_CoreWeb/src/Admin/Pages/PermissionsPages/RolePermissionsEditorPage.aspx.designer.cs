namespace Core.Web.Admin.Pages.PermissionsPages
{

	public partial class RolePermissionsEditorPage
	{

		protected global::norteNia.BLL.Ajax.UpdatePanel PermissionsEditorUpdatePanel;

		protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

		protected global::Core.Web.Admin.Controls.TabMenu.PermissionsTabContainer TabContainer;

		protected global::Core.Web.Admin.Controls.TabMenu.PermissionsTabItem DetailsTab;

		protected global::Core.Web.Admin.Controls.Binding.Permissions.PermissionRolesEditor PermissionRolesEditor;

		protected global::Core.Web.Admin.Controls.VerticalToolbar VerticalToolbar;

	}

}
