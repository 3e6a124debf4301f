/*
 * Searches products, categories and content pages in the database using LIKE criteria built from
 * the request's word fields. SearchDocuments first splits each text field into word lists held in
 * instance fields. It then collects the items matching all words, any word or the exact phrase,
 * turns them into a set of search results, and removes every result that matches any excluded
 * word. The remaining results are sorted by item title whatever order is requested, and reversed
 * on request. Because the word lists and the results live on the instance, one searcher must not
 * serve concurrent searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.BLL.Searching.SearchResults;
using Core.BLL.Searching.SearchResultCreation;
using Core.DBO.Entity;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Content;
using Core.DBO.Service.AutoCompletionKeywords;
using Core.DBO.Static;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Wintellect.PowerCollections;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;
using norteNia.DAL.Common;

namespace Core.BLL.Searching.Searchers
{
    public class SqlEntitiesSearcher: ISimpleEntitySearcher
    {
        /// <summary>
        /// Filled by AssignWordLists on each search and read by SearchForDatabaseEntities. An empty
        /// list means the matching request field was blank.
        /// </summary>
        private List<string> allWordsList;
        private List<string> withoutWordList;
        private List<string> leastOneWordList;
        /// <summary>
        /// Stays null until a non-empty request is searched. A null or empty request leaves the
        /// previous search's results in place.
        /// </summary>
        private List<SearchResult> results;

        /// <summary>
        /// For each entity type, lists the mapped property paths that every word is matched against
        /// with LIKE. BuildOneWordCriterion throws KeyNotFoundException for a type missing from
        /// this map.
        /// </summary>
        private readonly Dictionary<EntityType, string[]> entityPropertyNames = new Dictionary<EntityType, string[]>
                                                                                    {
                                                                                        { EntityType.Product, new [] { "Title", "Description", "Summary", "Reference", "Url" } },
                                                                                        { EntityType.Category, new [] { "Name", "Url" } },
                                                                                        { EntityType.ContentPage, new [] { "Title", "Header", "Content", "Url" } },
                                                                                    };

        public List<SearchResult> SearchResults
        {
            get { return results; }
        }

        #region ISimpleEntitySearcher Members

        public void SearchDocuments(SearchRequest searchRequest, SearchResultsOrder searchResultsOrder,
            bool sortReversed)
        {
            // Returns before any word list or database query is touched, so SearchResults keeps
            // whatever it held before.
            if(searchRequest == null || searchRequest.IsEmpty)
            {
                return;
            }
            // Must run before the search, because SearchForDatabaseEntities reads the word-list
            // fields that this call fills.
            AssignWordLists(searchRequest);
            var resultsSet = SearchForDatabaseEntities(searchRequest);

            results = new List<SearchResult>(resultsSet);
            // The results are always sorted ascending by title and the searchResultsOrder argument
            // is not consulted. sortReversed only flips the list to descending titles.
            var defaultSorter = new SearchResultTitleComparer();
            results.Sort(defaultSorter);
            if(sortReversed)
            {
                results.Reverse();
            }
        }

        #endregion

        /// <summary>
        /// Joins the three positive searches into one item list. Duplicates collapse when the set
        /// is built, because SearchResult equality uses the entity type and ID. For example, a
        /// product that matches both the all-words and the at-least-one-word criteria yields a
        /// single result.
        /// </summary>
        private Set<SearchResult> SearchForDatabaseEntities(SearchRequest searchRequest)
        {
            var allItems = new List<ISearchableItem>();
            allItems.AddRange(GetItemsRelatedToAllWords(allWordsList, searchRequest.EntitySearchType));
            allItems.AddRange(GetItemsRelatedToAtLeastOneWord(leastOneWordList, searchRequest.EntitySearchType));
            // The exact phrase is passed as one word, so it is matched as a single LIKE pattern
            // instead of being split.
            if(!(string.IsNullOrEmpty(searchRequest.ExactPhraseString)))
            {
                var exactList = new List<string>
                                {
                                    searchRequest.ExactPhraseString
                                };
                allItems.AddRange(GetItemsRelatedToAllWords(exactList, searchRequest.EntitySearchType));
            }

            var allResults = CreateSetOfSearchResults(allItems);

            // Items containing any excluded word in any mapped field are removed, even when they
            // matched the positive criteria. A request with only excluded words finds nothing,
            // because the positive set is empty.
            var notContainingWordItems = GetItemsRelatedToAtLeastOneWord(withoutWordList, searchRequest.EntitySearchType);
            var withoutWordItems = CreateSetOfSearchResults(notContainingWordItems);
            // Removes from allResults every result equal to one in the exclusion set, comparing by
            // entity type and item ID.
            allResults.DifferenceWith(withoutWordItems);
            return allResults;
        }

        /// <summary>
        /// ORs a LIKE test of the word over every mapped property of the type, so the word may
        /// appear in any one field. For example, a category and the word "red" give Name LIKE
        /// pattern OR Url LIKE pattern.
        /// </summary>
        private norteNia.DAL.Queries.Expressions.ICriterion BuildOneWordCriterion(EntityType entityType, string word)
        {
            var propertyNames = entityPropertyNames[entityType];
            norteNia.DAL.Queries.Expressions.ICriterion resultCriterion = null;
            foreach(var propertyPath in propertyNames)
            {
                // The database format provider escapes the word for LIKE, and the result is placed
                // into the configured LIKE template. The same pattern is rebuilt for each
                // property.
                var likeTemplate =
                    string.Format(norteNia.Core.Config.Constants.Config<norteNia.DAL.Constants.SqlConstants>.Current.LikeTemplate,
                                  norteNia.DAL.Common.Database.Current.FormatProvider.LikeEscape(word));
                var nextCriterion = norteNia.DAL.Queries.Expressions.Expression.Like(propertyPath, likeTemplate);
                if(resultCriterion == null)
                {
                    resultCriterion = nextCriterion;
                }
                else
                {
                    resultCriterion = norteNia.DAL.Queries.Expressions.Expression.Or(resultCriterion, nextCriterion);
                }
            }
            return resultCriterion;
        }

        /// <summary>
        /// ANDs the per-word criteria, so each word must appear in some field, though not
        /// necessarily the same one. For example, "red shoe" can match a product with "red" in its
        /// Title and "shoe" in its Summary. An empty sequence returns null.
        /// </summary>
        private norteNia.DAL.Queries.Expressions.ICriterion BuildAllWordsCriterion(EntityType entityType, IEnumerable<string> words)
        {
            norteNia.DAL.Queries.Expressions.ICriterion resultCriterion = null;
            foreach(var word in words)
            {
                var oneWordCriterion = BuildOneWordCriterion(entityType, word);
                if(resultCriterion == null)
                {
                    resultCriterion = oneWordCriterion;
                }
                else
                {
                    resultCriterion = norteNia.DAL.Queries.Expressions.Expression.And(resultCriterion, oneWordCriterion);
                }
            }
            return resultCriterion;
        }

        /// <summary>
        /// ORs the per-word criteria, so a single word matching in a single field is enough. An
        /// empty sequence returns null.
        /// </summary>
        private norteNia.DAL.Queries.Expressions.ICriterion BuildAtLeastOneWordCriterion(EntityType entityType, IEnumerable<string> words)
        {
            norteNia.DAL.Queries.Expressions.ICriterion resultCriterion = null;
            foreach(var word in words)
            {
                var oneWordCriterion = BuildOneWordCriterion(entityType, word);
                if(resultCriterion == null)
                {
                    resultCriterion = oneWordCriterion;
                }
                else
                {
                    resultCriterion = norteNia.DAL.Queries.Expressions.Expression.Or(resultCriterion, oneWordCriterion);
                }
            }
            return resultCriterion;
        }

        /// <summary>
        /// Runs one database query for each entity flag set in type. For example, a value combining
        /// Product and Category runs two queries and appends products before categories. Empty or
        /// null words return early, so no null criterion reaches the factories.
        /// </summary>
        private List<ISearchableItem> GetItemsRelatedToAllWords(ICollection<string> words, EntityType type)
        {
            if(words == null || words.Count == 0)
            {
                return new List<ISearchableItem>();
            }
            var resultItems = new List<ISearchableItem>();
            if((type & EntityType.Product) == EntityType.Product)
            {
                var criterion = BuildAllWordsCriterion(EntityType.Product, words);
                resultItems.AddRange(Factory<Product>.Current.GetItems(criterion).ConvertAll<ISearchableItem>(delegate(Product product) { return product; }));
            }
            if((type & EntityType.Category) == EntityType.Category)
            {
                var criterion = BuildAllWordsCriterion(EntityType.Category, words);
                resultItems.AddRange(Factory<Category>.Current.GetItems(criterion).ConvertAll<ISearchableItem>(delegate(Category category) { return category; }));
            }
            if((type & EntityType.ContentPage) == EntityType.ContentPage)
            {
                var criterion = BuildAllWordsCriterion(EntityType.ContentPage, words);
                resultItems.AddRange(Factory<ContentPage>.Current.GetItems(criterion).ConvertAll<ISearchableItem>(delegate(ContentPage contentPage) { return contentPage; }));
            }
            return resultItems;
        }

        /// <summary>
        /// Uses the same flag checks and early return as GetItemsRelatedToAllWords, but with the OR
        /// criterion, so any one word is enough.
        /// </summary>
        private List<ISearchableItem> GetItemsRelatedToAtLeastOneWord(ICollection<string> words, EntityType type)
        {
            if(words == null || words.Count == 0)
            {
                return new List<ISearchableItem>();
            }
            var resultItems = new List<ISearchableItem>();
            if((type & EntityType.Product) == EntityType.Product)
            {
                var criterion = BuildAtLeastOneWordCriterion(EntityType.Product, words);
                resultItems.AddRange(Factory<Product>.Current.GetItems(criterion).ConvertAll<ISearchableItem>(delegate(Product product) { return product; }));
            }
            if((type & EntityType.Category) == EntityType.Category)
            {
                var criterion = BuildAtLeastOneWordCriterion(EntityType.Category, words);
                resultItems.AddRange(Factory<Category>.Current.GetItems(criterion).ConvertAll<ISearchableItem>(delegate(Category category) { return category; }));
            }
            if((type & EntityType.ContentPage) == EntityType.ContentPage)
            {
                var criterion = BuildAtLeastOneWordCriterion(EntityType.ContentPage, words);
                resultItems.AddRange(Factory<ContentPage>.Current.GetItems(criterion).ConvertAll<ISearchableItem>(delegate(ContentPage contentPage) { return contentPage; }));
            }
            return resultItems;
        }

        /// <summary>
        /// Creates a new converter on every call. Relevance is cleared and IsFeatured set to false
        /// because SQL matches carry no score. Adding a result equal to one already in the set
        /// still leaves one entry.
        /// </summary>
        private static Set<SearchResult> CreateSetOfSearchResults(IEnumerable<ISearchableItem> searchableItems)
        {
            var resultsSet = new Set<SearchResult>();
            IEntityConverter entityConverter = EntityConverterFactory.CreateEntityConverter();
            foreach(var item in searchableItems)
            {
                var searchResult = entityConverter.GetSearchResult(item);
                searchResult.Relevance = null;
                searchResult.IsFeatured = false;
                resultsSet.Add(searchResult);
            }
            return resultsSet;
        }

        /// <summary>
        /// Each blank field yields an empty list so later steps skip it. Non-blank fields are split
        /// into words by SearchRequestAssistant. The exact phrase is not split here;
        /// SearchForDatabaseEntities reads it from the request directly.
        /// </summary>
        private void AssignWordLists(SearchRequest searchRequest)
        {
            if(!string.IsNullOrEmpty(searchRequest.AllWordsString))
            {
                allWordsList = SearchRequestAssistant.Instance.GetCorrectWordListBySearchString(searchRequest.AllWordsString);
            }
            else
            {
                allWordsList = new List<string>();
            }
            if(!string.IsNullOrEmpty(searchRequest.WithoutWordString))
            {
                withoutWordList =
                    SearchRequestAssistant.Instance.GetCorrectWordListBySearchString(searchRequest.WithoutWordString);
            }
            else
            {
                withoutWordList = new List<string>();
            }
            if(!string.IsNullOrEmpty(searchRequest.LeastOneWordString))
            {
                leastOneWordList =
                    SearchRequestAssistant.Instance.GetCorrectWordListBySearchString(searchRequest.LeastOneWordString);
            }
            else
            {
                leastOneWordList = new List<string>();
            }
        }
    }
}
