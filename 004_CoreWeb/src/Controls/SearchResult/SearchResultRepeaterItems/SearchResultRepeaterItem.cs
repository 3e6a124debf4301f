/*
 * Base for search result row controls. The listing sets Document on each row, and sets
 * DatabaseItem only when DatabaseItemRequired returns true; this base returns false, so rows based
 * on it use the indexed document alone.
 */
namespace Core.Web.Controls.SearchResult.SearchResultRepeaterItems
{
    using Core.BLL.Searching.SearchResults;
    using Core.DBO.Entity;
    using Core.Web.Objects.Controls;
    using Core.Web.Constants.UI;

    using UI = norteNia.Core.Config.Constants.Config<Core.Web.Constants.UI.UI>;

    public class SearchResultRepeaterItem : FrontControl, ISearchResultRepeaterItem
    {        
        #region ISearchResultRepeaterItem

        public SearchResult Document { get; set; }
        public ISearchableItem DatabaseItem { get; set; }

        public virtual bool DatabaseItemRequired
        {
            get
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// A featured item always shows the featured template. A missing percentage gives an empty
        /// string. Otherwise the percentage is formatted into the template, so 85 fills its
        /// placeholder with 85.
        /// </summary>
        protected static string GetRelevance(bool isFeatured, int? percentRelevance)
        {
            if (isFeatured)
            {
                return UI.Current.FeaturedItemRelevanceTemplate;
            }

            if (!percentRelevance.HasValue)
            {
                return string.Empty;
            }

            return string.Format(UI.Current.PercentRelevanceTemplate, percentRelevance);
        }
    }
}
