using System.Collections.Generic;
using Core.BLL.Searching.SearchResults;
using Core.DBO.Static;
using norteNia.Core.IoC;
using Wintellect.PowerCollections;

namespace Core.BLL.Searching.Searchers
{
	/// <summary>
	/// Combines featured and indexed search results and applies the filters.
	/// </summary>
	public class EntitySearcher : IEntitySearcher
	{
		#region Implementation

		private List<SearchResult> searchResults = new List<SearchResult>();

		public ISimpleEntitySearcher FeaturedEntitiesSearcher { get; set; }

		public ISimpleEntitySearcher IndexedEntitiesSearcher { get; set; }

		public IList<ISearchFilter> Filters { get; set; }

		public List<SearchResult> SearchResults
		{
			get
			{
				return searchResults;
			}
		}

		/// <summary>
		/// Searches the documents.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <param name="searchResultsOrder">The search results order.</param>
		/// <param name="sortReversed">if set to <c>true</c> [sort reversed].</param>
		public void SearchDocuments(SearchRequest request, SearchResultsOrder searchResultsOrder, bool sortReversed)
		{
			// A new list is made on every call, so an empty request leaves no stale results from
			// an earlier search.
			searchResults = new List<SearchResult>();

			if (request == null || request.IsEmpty)
			{
				return;
			}

			// search in featured items
			FeaturedEntitiesSearcher.SearchDocuments(request, searchResultsOrder, sortReversed);
			List<SearchResult> featuredSearchResults = FeaturedEntitiesSearcher.SearchResults;

			// search in Lucene indexed
			IndexedEntitiesSearcher.SearchDocuments(request, searchResultsOrder, sortReversed);
			List<SearchResult> indexedSearchResults = IndexedEntitiesSearcher.SearchResults;

			// The set union removes results that both searchers return, as far as SearchResult
			// equality allows. The union keeps neither searcher's ordering, so the merged list is
			// sorted again as requested.
			Set<SearchResult> indexedSearchResultsSet = new Set<SearchResult>(indexedSearchResults);
			Set<SearchResult> featuredResultsSet = new Set<SearchResult>(featuredSearchResults);
			indexedSearchResultsSet.UnionWith(featuredResultsSet);

			indexedSearchResults = new List<SearchResult>(indexedSearchResultsSet);
			indexedSearchResults.Sort(SearchResultsOrder.Title.Equals(searchResultsOrder) ? (IComparer<SearchResult>)new SearchResultTitleComparer() : new SearchResultRelevanceComparer());
			if (sortReversed)
			{
				indexedSearchResults.Reverse();
			}

			searchResults.AddRange(indexedSearchResults);

			// all filters will work with the result of current search
			foreach (ISearchFilter filter in Filters)
			{
				searchResults = filter.Filter(searchResults);
			}
		}



		/// <summary>
		/// Gets the Search Results that corresponds only to one enttiyty type.
		/// </summary>
		/// <param name="entitySearchType">Entity search type</param>
		/// <returns></returns>
		public List<SearchResult> GetSearchResultsForOneType(EntityType entitySearchType)
		{
			List<SearchResult> indexedEntities = new List<SearchResult>();

			foreach (SearchResult searchResult in this.SearchResults)
			{
				// Flag test: a result is kept when all of its type bits are inside the requested
				// mask.
				if ((entitySearchType & searchResult.EntityType) == searchResult.EntityType)
				{
					indexedEntities.Add(searchResult);
				}
			}

			return indexedEntities;
		}

		#endregion
	}
}
