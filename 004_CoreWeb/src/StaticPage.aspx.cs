/*
 * The page shows any content page that ContentPageDetails resolves from the address. The advanced
 * search area is visible only for the page whose Reference is ContentPages.AdvancedSearch. The
 * search button's title is set during init, visibility is decided on load, and a valid search ends
 * in a redirect to the results page.
 */
using System;
using System.Web.UI.WebControls;

using Core.DBO.Entity.Content;
using Core.DBO.Static;
using Core.Web.Constants.UI;
using Core.Web.Controls.Common;
using Core.Web.Controls.ContentPages;
using Core.Web.Controls.Layout;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;

using norteNia.Core.Config.Constants;

namespace Core.Web
{
    /// <summary>
    /// A content page found by its address. The advanced search page (ContentPages.AdvancedSearch)
    /// also holds the advanced search form, whose search shows the search results page.
    /// </summary>
    public class StaticPage : BaseFrontPage
    {
        protected ContentPageDetails ContentPageDetails;
        protected PlaceHolder AdvancedSearchArea;
        protected AdvancedSearchControl AdvancedSearch;
        protected SpanButton SearchButton;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The title is set in OnInit, so it is in place on every request, including postbacks.
            SearchButton.Title = Config<UI>.Current.SearchButtonTitle;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ContentPage page = ContentPageDetails.ContentPage;
            // A null content page also hides the search area, so the form is never shown without a
            // page.
            AdvancedSearchArea.Visible = page != null && page.Reference == (int)ContentPages.AdvancedSearch;
        }

        protected void SearchHandler(object sender, EventArgs e)
        {
            // An invalid form leaves the user on this page, where the validators' messages show.
            if (AdvancedSearch.IsValid)
            {
                // The results always open at page 1 for a new search.
                Response.Redirect(UrlBuilder.GetSearchResultPageUrl(AdvancedSearch.CurrentSearchRequest, 1, true));
            }
        }
    }
}
