namespace Core.Web.Admin.Pages.PermissionsPages
{

	public partial class PermissionsListingPage
	{

		protected global::norteNia.BLL.Ajax.UpdatePanel PermissionsListingUpdatePanel;

		protected global::Core.Web.Admin.Controls.Listing.PermissionsListing PermissionsListing;

	}

}
