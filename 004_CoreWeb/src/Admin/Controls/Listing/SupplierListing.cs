namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for SupplierListing.
	/// </summary>
	public class SupplierListing : Objects.Controls.CoreListingControl<Core.DBO.Entity.Products.Supplier>
	{
		#region Filter Controls

		/// <summary>
		/// Lists suppliers, filtered only by text search.
		/// </summary>
		protected Objects.Controls.FilterTextBox SearchBox;

		#endregion
	}
}
