/*
 * Listing of module account permissions that only adds a search filter box; all grid behaviour
 * comes from the generic listing base.
 */
using norteNia.Controls;
using Core.DBO.Entity.Security;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;
using norteNia.Controls.Collections.GridColumns;
using Core.Web.Constants;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class AccountModulePermissionListing : CoreListingControl<ModuleAccountPermissions>
    {
        protected FilterTextBox SearchBox;
    }
}
