/*
 * Help article listing that adds only a search filter box to the generic listing base.
 */
using norteNia.Controls;
using Core.DBO.Entity.Helps;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class HelpArticleListing : CoreListingControl<HelpArticle>
    {
        protected FilterTextBox SearchBox;
    }
}
