/*
 * Product lookup listing that adds only a search filter box to the generic lookup base.
 */
using norteNia.Controls;
using Core.DBO.Entity.Products;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class AvailableProductLookupListing : CoreLookupListingControl<Product>
    {
        protected FilterTextBox SearchBox;
    }
}
