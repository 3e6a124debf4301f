/*
 * Customer lookup listing that adds only a search filter box to the generic lookup base.
 */
using norteNia.Controls;
using Core.DBO.Entity.Customers;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class CustomerLookupListing : CoreLookupListingControl<Customer>
    {
        protected FilterTextBox SearchBox;
    }
}
