using Core.Web.Admin.Controls.Listing;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.DeliveryChargePages
{
    public partial class DeliveryChargeListingPage
    {
        protected UpdatePanel DeliveryChargeListingUpdatePanel;

        protected DeliveryChargeListing DeliveryChargeListing;
    }
}
