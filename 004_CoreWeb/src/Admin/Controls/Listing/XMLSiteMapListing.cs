/*
 * Listing grid of site map page types, searched through one text box.
 */
using Core.DBO.Entity.SiteOptions;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for XMLSiteMapListing.
	/// </summary>
	public class XMLSiteMapListing : Core.Web.Objects.Controls.CoreListingControl<SiteMapPageType>
	{
		#region Filter Controls
		protected Core.Web.Objects.Controls.FilterTextBox SearchBox;
		#endregion
	}
}
