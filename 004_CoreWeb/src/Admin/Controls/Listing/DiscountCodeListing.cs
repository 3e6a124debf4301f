/*
 * Discount code listing that adds only a search filter box to the generic listing base.
 */
using norteNia.Controls;
using Core.DBO.Entity.Discount;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class DiscountCodeListing : CoreListingControl<DiscountCode>
    {
        protected FilterTextBox SearchBox;
    }
}
