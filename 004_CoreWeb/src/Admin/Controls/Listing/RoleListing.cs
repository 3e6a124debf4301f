using Core.DBO.Entity.Security;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for RoleListing.
	/// </summary>
	public class RoleListing : Objects.Controls.CoreListingControl<AccountType>
	{
		#region Filter Controls
		/// <summary>
		/// Roles are AccountType entities. The only filter is the text search.
		/// </summary>
		protected Objects.Controls.FilterTextBox SearchBox;
		#endregion
	}
}
