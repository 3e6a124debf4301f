/*
 * Lookup grid of products that is searched through one text box; all other behaviour comes from
 * the lookup base class.
 */
using Core.DBO;
using Core.DBO.Entity.Products;
using norteNia.DAL.Queries;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for ProductLookupListing.
	/// </summary>
	public class ProductLookupListing : Objects.Controls.CoreLookupListingControl<Product>
	{
		#region Filter Controls

		protected Objects.Controls.FilterTextBox SearchBox;

		#endregion

	}
}
