/*
 * Holds the display data for one search result tab, and derives its link and CSS class from
 * whether its own entity type equals the currently shown one.
 */
namespace Core.Web.Controls.SearchResult
{
    using Core.BLL.Searching;
    using Core.DBO.Static;
    using Core.Web.Objects.Utility;

    public class SearchResultTabMenuItem
    {
        #region Properties

        public string Title { get; set; }

        public EntityType EntitySearchType { get; set; }

        public SearchRequest SearchRequest { get; set; }

        public EntityType CurrentEntitySearchType { get; set; }

        public bool SearchIsAdvanced { get; set; }

        public int Count { get; set; }

        public string Url 
        {
            get
            {
                // For a tab other than the current one, the entity type is written into the shared
                // SearchRequest object itself and the link points to page 1. Each tab therefore
                // sets the type just before building its own URL.
                if (this.EntitySearchType != this.CurrentEntitySearchType)
                {
                    SearchRequest.EntitySearchType = EntitySearchType;

                    return UrlBuilder.GetSearchResultPageUrl(
                        SearchRequest,
                        1,
                        SearchIsAdvanced);
                }
                
                // The current tab links to "#", which does not navigate anywhere.
                return "#";
            }
        }

        public string CssClass
        {
            get 
            { 
                if (this.EntitySearchType == this.CurrentEntitySearchType)
                {
                    return "current";
                }

                return string.Empty;
            }
        }

        #endregion
    }
}
