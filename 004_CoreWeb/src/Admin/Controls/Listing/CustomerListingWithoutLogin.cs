/*
 * Customer listing that, like the plain customer listing, adds only a search filter box to the
 * generic listing base.
 */
using norteNia.Controls;
using Core.DBO.Entity.Customers;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class CustomerListingWithoutLogin : CoreListingControl<Customer>
    {
        protected FilterTextBox SearchBox;
    }
}
