/*
 * Listing of sites with a search box.
 */
namespace Core.Web.Admin.Controls.Listing {
    using Core.DBO.Entity.SiteOptions;
    using Core.Web.Objects.Controls;

    public class SiteListing : CoreListingControl<Core.DBO.Entity.SiteOptions.Site> {
        protected FilterTextBox SearchBox;
    }
}
