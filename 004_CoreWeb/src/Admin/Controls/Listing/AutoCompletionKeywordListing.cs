/*
 * Auto-completion keyword listing that adds only a search filter box to the generic listing base.
 */
using norteNia.Controls;
using Core.DBO.Entity.AutoCompletionKeywords;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class AutoCompletionKeywordListing : CoreListingControl<AutoCompletionKeyword>
    {
        protected FilterTextBox SearchBox;   
    }
}
