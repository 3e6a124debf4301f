namespace Core.Web.Admin.Pages.ProductFilePages
{

	public partial class ProductFileListingPage
	{

		protected global::norteNia.BLL.Ajax.UpdatePanel ProductFileListingUpdatePanel;

		protected global::Core.Web.Admin.Controls.Listing.ProductFileListing ProductFileListing;

		protected global::Core.Web.Admin.Controls.VerticalToolbar VerticalToolbar;

	}

}
