using Core.Web.Admin.Controls.Listing;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.ManufacturerPages
{
    public partial class ManufacturerListingPage
    {
        protected UpdatePanel ManufacturerListingUpdatePanel;

        protected ManufacturerListing ManufacturerListing;
    }
}
