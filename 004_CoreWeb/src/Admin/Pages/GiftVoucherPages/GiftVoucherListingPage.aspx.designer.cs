using Core.Web.Admin.Controls.Listing;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.GiftVoucherPages
{
    public partial class GiftVoucherListingPage
    {
        protected UpdatePanel GiftVoucherListingUpdatePanel;

        protected GiftVoucherListing GiftVoucherListing;
    }
}
