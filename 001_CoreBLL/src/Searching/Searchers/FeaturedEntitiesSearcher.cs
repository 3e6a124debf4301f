/*
 * Finds featured items by matching the request's keyword lists against the auto-completion keyword
 * service. Items related to all of the "all words", to any "at least one" word, or to the exact
 * phrase are gathered, and items related to any "without" word are then subtracted. Each item
 * becomes a SearchResult marked featured with relevance 1, and the set is sorted by title,
 * reversed on request. AssignWordLists must run before SearchForFeaturedEntities, which reads the
 * list fields it fills.
 */
using System.Collections.Generic;
using Core.BLL.Searching.SearchResultCreation;
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity;
using Core.DBO.Service.AutoCompletionKeywords;
using Core.DBO.Static;
using Wintellect.PowerCollections;

namespace Core.BLL.Searching.Searchers
{
	/// <summary>
	/// <para>
	/// Gets list of featured searches and assigns relevance 1
	/// </para>
	/// </summary>
	public class FeaturedEntitiesSearcher : ISimpleEntitySearcher
	{
		/// <summary>
		/// Per-search word lists filled by AssignWordLists; they are never null after it runs.
		/// </summary>
		private List<string> allWordsList;
		private List<string> withoutWordList;
		private List<string> leastOneWordList;
		private List<SearchResult> results;

		public List<SearchResult> SearchResults
		{
			get { return results; }
		} // property

		/// <summary>
		/// Searches the featured items.
		/// </summary>
		/// <param name="searchRequest">The search request.</param>
		/// <param name="searchResultsOrder">The search results order.</param>
		/// <param name="sortReversed">if set to <c>true</c> [sort reversed].</param>
		public void SearchDocuments(SearchRequest searchRequest, SearchResultsOrder searchResultsOrder, bool sortReversed)
		{
			// On a null or empty request the previous results stay in place, which is null before
			// the first search.
			if (searchRequest == null || searchRequest.IsEmpty)
			{
				return;
			}

			AssignWordLists(searchRequest);


			Set<SearchResult> featuredItems = SearchForFeaturedEntities(searchRequest);
			results = new List<SearchResult>(featuredItems);

			// assign proper sorting
			IComparer<SearchResult> comparer =
				new SearchResultTitleComparer();
			// Title order is used whatever searchResultsOrder asks for; EntitySearcher sorts the
			// merged list again by the requested order.
			results.Sort(comparer);
			if (sortReversed)
			{
				results.Reverse();
			}
		}



		private Set<SearchResult> SearchForFeaturedEntities(SearchRequest searchRequest)
		{
			List<ISearchableItem> featuredSearches = new List<ISearchableItem>();

			
			// ALL WORDS LIST

			featuredSearches.AddRange(
				AutoCompletionEntitiesService.Instance.GetItemsRelatedToAllKeywords(allWordsList, searchRequest.EntitySearchType));

			// LEAST ONE WORD LIST

			featuredSearches.AddRange(
				AutoCompletionEntitiesService.Instance.GetItemsRelatedToAtLeastOneKeyword(leastOneWordList, searchRequest.EntitySearchType));

			if (!string.IsNullOrEmpty(searchRequest.ExactPhraseString))
			{
				// The whole phrase is passed to the service as one keyword, not split into words.
				List<string> exactPhraseList = new List<string> { searchRequest.ExactPhraseString };

				featuredSearches.AddRange(
					AutoCompletionEntitiesService.Instance.GetItemsRelatedToAtLeastOneKeyword(exactPhraseList, searchRequest.EntitySearchType));
			}

			// Building a set drops items found through more than one list, as far as SearchResult
			// equality allows.
			Set<SearchResult> searchResults = CreateSetOfFeaturedItems(featuredSearches);

			List<ISearchableItem> withoutFeaturedSearches =
				AutoCompletionEntitiesService.Instance.GetItemsRelatedToAtLeastOneKeyword(
					withoutWordList, searchRequest.EntitySearchType);

			Set<SearchResult> withoutFeaturedResults = CreateSetOfFeaturedItems(withoutFeaturedSearches);

			// For example featured results {A, B} minus "without" results {B} leave {A}; this
			// relies on equal items converting to equal SearchResults.
			searchResults.DifferenceWith(withoutFeaturedResults);

			return searchResults;
		} // method



		/// <summary>
		/// Creates the set of featured items.
		/// </summary>
		/// <param name="searchableItems">The searchable items.</param>
		/// <returns></returns>
		private static Set<SearchResult> CreateSetOfFeaturedItems(
			IEnumerable<ISearchableItem> searchableItems)
		{
			Set<SearchResult> results = new Set<SearchResult>();

			// create the search result out of every IEntity
			IEntityConverter entityConverter = EntityConverterFactory.CreateEntityConverter();
			
			foreach (ISearchableItem searchableItem in searchableItems)
			{
				SearchResult searchResult = entityConverter.GetSearchResult(searchableItem);

				// Relevance 1 matches the top of the indexed scores, which LuceneEntitiesSearcher
				// scales to at most 1, so featured items rank at least as high as any indexed hit.
				searchResult.Relevance = 1.0f;
				searchResult.IsFeatured = true;

				results.Add(searchResult);
			}

			return results;
		} // method


		/// <summary>
		/// An empty or null input string gives an empty list, so the service calls above always
		/// receive a list.
		/// </summary>
		private void AssignWordLists(SearchRequest searchRequest)
		{
			if (!string.IsNullOrEmpty(searchRequest.AllWordsString))
			{
				allWordsList = SearchRequestAssistant.Instance.GetCorrectWordListBySearchString(searchRequest.AllWordsString);
			}
			else
			{
				allWordsList = new List<string>();
			}

			if (!string.IsNullOrEmpty(searchRequest.WithoutWordString))
			{
				withoutWordList = SearchRequestAssistant.Instance.GetCorrectWordListBySearchString(searchRequest.WithoutWordString);
			}
			else
			{
				withoutWordList = new List<string>();
			}

			if (!string.IsNullOrEmpty(searchRequest.LeastOneWordString))
			{
				leastOneWordList = SearchRequestAssistant.Instance.GetCorrectWordListBySearchString(searchRequest.LeastOneWordString);
			}
			else
			{
				leastOneWordList = new List<string>();
			}
		} // method
	} // class
} // namespace
