/*
 * County lookup listing that adds only a search filter box to the generic lookup base.
 */
using norteNia.Controls;
using Core.DBO.Entity.Regions;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class CountyLookupListing : CoreLookupListingControl<County>
    {
        protected FilterTextBox SearchBox;
    }
}
