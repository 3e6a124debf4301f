using System;
using System.Collections.Generic;
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity;
using Core.DBO.Static;
using norteNia.Core.Logging;
using norteNia.Integration.Lucene.Utility;
using log4net.Core;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Wintellect.PowerCollections;

namespace Core.BLL.Searching.Searchers
{
	/// <summary>
	/// <para>Gets list of search results according to searching in Lucene Index.</para>
	/// <para>Filters results by EntitySearchType</para>
	/// </summary>
	public class LuceneEntitiesSearcher : ISimpleEntitySearcher
	{
		#region Fields

		private List<SearchResult> indexedDocuments = new List<SearchResult>();

		private readonly IDocumentParser documentParser = new DocumentParser();
		private readonly IQueryBuilder queryBuilder = new ParserQueryBuilder();

		#endregion

		#region Properties

		public List<SearchResult> SearchResults
		{
			get
			{
				return indexedDocuments;
			}
		}

		#endregion

		/// <summary>
		/// Searches the Lucene index.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <param name="searchResultsOrder">The search results order.</param>
		/// <param name="sortReversed">if set to <c>true</c> [sort reversed].</param>
		public void SearchDocuments(SearchRequest request, SearchResultsOrder searchResultsOrder, bool sortReversed)
		{
			// Cleared before the guard, so an empty request returns an empty list here, unlike the
			// featured searcher.
			indexedDocuments = new List<SearchResult>();

			if (request == null || request.IsEmpty)
			{
				return;
			}

			Set<SearchResult> documents = SearchForIndexedDocuments(request);

			indexedDocuments = new List<SearchResult>(documents);

			// Any order other than Title falls back to relevance.
			if (SearchResultsOrder.Title.Equals(searchResultsOrder))
			{
				IComparer<SearchResult> comparer = new SearchResultTitleComparer();
				indexedDocuments.Sort(comparer);
			}
			else
			{
				IComparer<SearchResult> comparer = new SearchResultRelevanceComparer();
				indexedDocuments.Sort(comparer);
			}

			if (sortReversed)
			{
				indexedDocuments.Reverse();
			}
		}



		/// <summary>
		/// Searches the index for the specified query string.
		/// </summary>
		private Set<SearchResult> SearchForIndexedDocuments(SearchRequest request)
		{
			Query query = queryBuilder.BuildQuery(request);
			if (query == null)
			{
				return new Set<SearchResult>();
			}

			Set<SearchResult> indexedResults = new Set<SearchResult>();
			// A new reader is opened for every search and closed below. An exception thrown after
			// this point but outside the try leaves it open.
			IndexReader indexReader = DirectoryReader.Open(FSDirectory.Open(IndexPath.IndexDirectory.FullName));
			IndexSearcher searcher = new IndexSearcher(indexReader);

			TopDocs hits = null;
			try
			{
				hits = searcher.Search(query, Math.Max(1, indexReader.MaxDoc));
			}
			catch (Exception ex)
			{
				// Search errors are only logged, so a failed search returns no hits instead of
				// throwing.
				Logger.LogFormat(Level.Error, "Some error has occured while searching (Inner Exception - {0}).", ex.Message);
			}


			if (hits != null)
			{
				// As the old Hits did, scores are scaled down so the best one is at most 1.
				float scoreNorm = hits.MaxScore > 1f ? 1f / hits.MaxScore : 1f;
				for (int i = 0; i < hits.ScoreDocs.Length; i++)
				{
					// Index hits are never featured and take the Lucene score as their relevance.
					SearchResult searchResult = documentParser.GetSearchResult(searcher.Doc(hits.ScoreDocs[i].Doc), false, hits.ScoreDocs[i].Score * scoreNorm);
					indexedResults.Add(searchResult);
				}
			}
			indexReader.Dispose();

			// filtering the search results by searchrequest entity type
			if (request.EntitySearchType != EntityType.All)
			{
				indexedResults = GetIndexedEntitiesForOneType(indexedResults, request.EntitySearchType);
			}

			return indexedResults;
		}

		/// <summary>
		/// Gets the list of entities that are filtered by entity type.
		/// </summary>
		/// <param name="documents">Lucene documents</param>
		/// <param name="entityType">Type of the entity.</param>
		/// <returns></returns>
		private static Set<SearchResult> GetIndexedEntitiesForOneType(IEnumerable<SearchResult> documents, EntityType entityType)
		{
			Set<SearchResult> indexedEntities = new Set<SearchResult>();

			foreach (SearchResult searchResult in documents)
			{
				if ((entityType & searchResult.EntityType) == searchResult.EntityType)
				{
					indexedEntities.Add(searchResult);
				}
			}

			return indexedEntities;
		}
	}
}
