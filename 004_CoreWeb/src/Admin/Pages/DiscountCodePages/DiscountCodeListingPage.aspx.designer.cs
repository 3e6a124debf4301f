using Core.Web.Admin.Controls.Listing;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.DiscountCodePages
{
    public partial class DiscountCodeListingPage
    {
        protected UpdatePanel DiscountCodeListingUpdatePanel;

        protected DiscountCodeListing DiscountCodeListing;
    }
}
