/*
 * Listing grid of module permission entries per account type, searched through one text box.
 */
using Core.DBO.Entity.Security;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for RoleModulePermissionListing.
	/// </summary>
	public class RoleModulePermissionListing : Objects.Controls.CoreListingControl<ModuleAccountTypePermissions>
	{
		#region Filter Controls
		protected Objects.Controls.FilterTextBox SearchBox;
		#endregion
	}
}
