/*
 * Code-behind for the quick-search results page, which reads search terms, result view and page
 * number from the query string. OnInit only builds the breadcrumbs and page metadata; the
 * remaining properties parse the query string on demand when read. CurrentPage and
 * CurrentEntitySearchType cache their parsed values behind a sentinel. CurrentSearchRequest
 * instead builds a new SearchRequest on every read, taking its entity type from
 * CurrentEntitySearchType. The IAttributeDependentControl members switch filters on and limit them
 * to customer attributes.
 */
using System;
using System.Web.UI.WebControls;

using Core.BLL.Searching;
using Core.DBO.Static;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using Core.Web.Constants;
using Core.Web.Constants.UI;

using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Controls;
using System.Collections.Generic;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Attributes;

namespace Core.Web
{
	public partial class SearchResults : BaseFrontPage, IBreadCrumbsPage, ISearchResultPage, IPageablePage, IAttributeDependentControl
	{
        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();
        /// <summary>
        /// Int32.MinValue marks "not parsed yet"; ParsePageNumber replaces it with a zero-based
        /// index.
        /// </summary>
        private int currentPage = Int32.MinValue;
        private EntityType currentEntitySearchType = EntityType.All;
        private SearchRequest currentSearchRequest = null;

        #region Properties

        #region Page properties

        /// <summary>
        /// Zero-based page index: a request value of 3 gives 2, and a missing parameter defaults to
        /// 1, giving 0. A value of 0 or below leaves the sentinel in place, so every read reparses
        /// and returns Int32.MinValue.
        /// </summary>
        public int CurrentPage
		{
			get
			{
				if (this.currentPage == Int32.MinValue)
				{
					ParsePageNumber();
				}
				return this.currentPage;
			}
		}

        /// <summary>
        /// All acts as the not-yet-parsed marker; ParseSearchType never yields All, so parsing runs
        /// once per page instance.
        /// </summary>
        public EntityType CurrentEntitySearchType
        {
            get
            {
                if (this.currentEntitySearchType == EntityType.All)
                {
                    ParseSearchType();
                }
                return this.currentEntitySearchType;
            }
        }

        /// <summary>
        /// Not cached: each read reparses the four term parameters and returns a new SearchRequest,
        /// so changes made to a returned object are not seen by later reads.
        /// </summary>
        public SearchRequest CurrentSearchRequest
        {
            get
            {
                ParseSearchRequest();
                return this.currentSearchRequest;
            }
        }

        protected string PageTitle
        {
            get
            {
                // Only the least-one-word terms go into the title; a search that uses only the
                // other term types formats an empty string into the template.
                return String.Format(Config<UI>.Current.QuickSearchResultsTitleTemplate, this.CurrentSearchRequest.LeastOneWordString);
            }
        }        

        #endregion

        #region IBreadCrumbsPage Members

        public List<BreadCrumbsItem> Path
        {
            get { return this.path; }
        }

        #endregion

        #region IAttributeDependentControl Members

        public bool DisplayFilters
        {
            get { return true; }
        }

        public ICriterion AttributesCriterion
        {
            get 
            {
                // Limits the attributes offered for filtering to those whose IsCustomerAttribute
                // is true.
                return Expression.Equal("IsCustomerAttribute", true);
            }
        }

        /// <summary>
        /// Plain auto-property, null until a caller sets it; nothing in this class reads or fills
        /// it.
        /// </summary>
        public System.Collections.Generic.ICollection<AttributeValue> SelectedValues
        {
            get;
            set;
        }

        #endregion

        #endregion

        protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			BuildSitePath();
			FillMetadata();
		}

		private void BuildSitePath()
		{
			this.path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
			// The middle crumb needs the master page's search field ID, so it is added only when
			// the master is a Site; otherwise the trail has two items instead of three.
			Site site = this.Page.Master as Site;
			if (site != null)
			{	
				// The crumb's link is a script built from the SetFocusByIdPattern template that
				// focuses the master's search field rather than navigating.
				string formFocusScript = String.Format(Config<JSConstants>.Current.SetFocusByIdPattern, site.SearchFieldID);
				this.path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.QuickSearchHeader, formFocusScript));
			}
			this.path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.SearchResultsHeader));
		}

		private void FillMetadata()
		{
			this.Metadata.Title = Config<MetaDataConfig>.Current.SearchResultsTitle;
			this.Metadata.Name = Config<MetaDataConfig>.Current.SearchResultsTitle;
		}

		private void ParsePageNumber()
		{
            int pageNumberInRequest = RequestParamParser.InGet(Config<Constants.UrlConstants>.Current.PageRequestParam, 1);
			if (pageNumberInRequest > 0)
			{
				this.currentPage = pageNumberInRequest - 1;
			}
		}

		private void ParseSearchType()
		{
            string searchTypeString = RequestParamParser.InGet(Config<Constants.UrlConstants>.Current.SearchResultViewRequestParam, String.Empty);
			// Plain case-sensitive string equality; any missing or unmatched value falls through
			// to Product.
			if (searchTypeString == Config<Constants.UrlConstants>.Current.SearchCategoriesSection)
            {
                this.currentEntitySearchType = EntityType.Category;
            }
			else if (searchTypeString == Config<Constants.UrlConstants>.Current.SearchContentPagesSection)
			{
				this.currentEntitySearchType = EntityType.ContentPage;
			}
			else
			{
				this.currentEntitySearchType = EntityType.Product;
			}
		}

        private void ParseSearchRequest()
        {
			string leastOneWordString = RequestParamParser.InGet(Config<Constants.UrlConstants>.Current.LeastOneWordSearchTypeParam, String.Empty);
			// Each missing term parameter becomes an empty string rather than null.
			this.currentSearchRequest = new SearchRequest()
			{
				LeastOneWordString = leastOneWordString,
				AllWordsString = RequestParamParser.InGet(Config<Constants.UrlConstants>.Current.AllWordsSearchTypeParam, String.Empty),
				ExactPhraseString = RequestParamParser.InGet(Config<Constants.UrlConstants>.Current.ExactPhraseSearchTypeParam, String.Empty),
				WithoutWordString = RequestParamParser.InGet(Config<Constants.UrlConstants>.Current.WithoutWordSearchTypeParam, String.Empty),
                EntitySearchType = this.CurrentEntitySearchType
            };
		}

    }
}
