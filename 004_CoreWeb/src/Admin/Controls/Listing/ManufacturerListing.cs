/*
 * Manufacturer listing that adds only a search filter box to the generic listing base.
 */
using norteNia.Controls;
using Core.DBO.Entity.Products;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class ManufacturerListing : CoreListingControl<Manufacturer>
    {
        protected FilterTextBox SearchBox;
    }
}
