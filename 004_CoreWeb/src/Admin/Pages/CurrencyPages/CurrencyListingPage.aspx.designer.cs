using Core.Web.Admin.Controls.Listing;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.CurrencyPages
{
    public partial class CurrencyListingPage
    {
        protected UpdatePanel CurrencyListingUpdatePanel;

        protected CurrencyListing CurrencyListing;
    }
}
