using Core.Web.Admin.Controls.Listing;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.HelpArticlePages
{
    public partial class HelpArticleListingPage
    {
        protected UpdatePanel HelpArticleListingUpdatePanel;

        protected HelpArticleListing HelpArticleListing;
    }
}
