/*
 * Administrator listing that adds only a search filter box to the generic listing base.
 */
using norteNia.Controls;
using Core.DBO.Entity.Security;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class AdministratorListing : CoreListingControl<Administrator>
    {
        protected FilterTextBox SearchBox;
    }
}
