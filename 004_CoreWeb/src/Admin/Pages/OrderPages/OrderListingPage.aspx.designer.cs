namespace Core.Web.Admin.Pages.OrderPages
{

	public partial class OrderListingPage
	{

		protected global::norteNia.BLL.Ajax.UpdatePanel OrderListingUpdatePanel;

		protected global::Core.Web.Admin.Controls.SimpleLookup CustomersLookup;

		protected global::Core.Web.Admin.Controls.Listing.OrderListing OrderListing;

	}

}
