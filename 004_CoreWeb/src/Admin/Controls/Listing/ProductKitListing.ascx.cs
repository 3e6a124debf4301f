/*
 * Listing of product kits with a search box.
 */
namespace Core.Web.Admin.Controls.Listing {
    using Core.DBO.Entity.ProductKits;
    using Core.Web.Objects.Controls;

    public class ProductKitListing : CoreListingControl<ProductKit> {
        protected FilterTextBox SearchBox;
    }
}
