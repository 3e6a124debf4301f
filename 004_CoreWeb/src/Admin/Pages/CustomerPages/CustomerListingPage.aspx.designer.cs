using Core.Web.Admin.Controls.Listing;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.CustomerPages
{
    public partial class CustomerListingPage
    {
        protected UpdatePanel CustomerListingUpdatePanel;

        protected CustomerListing CustomerListing;

        protected CustomerListingWithoutLogin CustomerListingWithoutLogin;
    }
}
