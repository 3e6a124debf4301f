namespace Core.Web.Admin.Pages.PermissionsPages
{

	public partial class AccountPermissionsEditorPage
	{

		protected global::norteNia.BLL.Ajax.UpdatePanel PermissionsEditorUpdatePanel;

		protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

		protected global::Core.Web.Admin.Controls.TabMenu.PermissionsTabContainer TabContainer;

		protected global::Core.Web.Admin.Controls.TabMenu.PermissionsTabItem DetailsTab;

		protected global::Core.Web.Admin.Controls.Binding.Permissions.PermissionAccountsEditor PermissionAccountsEditor;

		protected global::Core.Web.Admin.Controls.VerticalToolbar VerticalToolbar;

	}

}
