using System;
using System.Collections.Generic;
using System.Text;
using Core.DBO.Service.AutoCompletionKeywords;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Util;

namespace Core.BLL.Searching.Searchers
{
	/// <summary>
	/// Builds a Lucene query from a search request.
	/// </summary>
	public class ParserQueryBuilder : IQueryBuilder
	{
		private const string andOperator = " AND ";
		private const string orOperator = " OR ";
		private const string notOperator = " AND NOT ";
		private const string similarWildcard = "~";
		private const string escapingString = "\\";

		/// <summary>
		/// The backslash must come first. If it came later, it would double the backslashes added
		/// for the other entries. Keywords are escaped as substrings, so "ORDER" becomes "\ORDER".
		/// </summary>
		private readonly string[] escapedStrings = new[] { escapingString, "AND", "OR", "NOT", "+", "-", "!", "(", ")", ":", "^", "[", "]", "{", "}", "~", "*", "?" };

		/// <summary>
		/// Every word group is searched in all three fields, with OR between the fields.
		/// </summary>
		private readonly List<string> searchableFields = new List<string> {"Title", "ShortDescription", "Description" };

		private List<string> allWordsList;
		private List<string> withoutWordList;
		private List<string> leastOneWordList;
		private string exactPhrase;

		/// <summary>
		/// Builds the query.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public Query BuildQuery(SearchRequest request)
		{
			// State is rebuilt on every call, so the fields always hold the current request and
			// never a previous one.
			AssignWordLists(request);

			EscapeWordLists();

			string queryString = GetSearchQueryFromSearchRequest();

			if (string.IsNullOrEmpty(queryString))
			{
				// A request with nothing usable gives null, and callers treat that as no results.
				// A query made only of excluded words also ends up here, because the NOT clause is
				// skipped when nothing came before it.
				return null;
			}

			// Title is the default field, but every term is already qualified with a field, so it
			// is only a fallback.
			QueryParser queryParser = new QueryParser(LuceneVersion.LUCENE_48, "Title", new StandardAnalyzer(LuceneVersion.LUCENE_48));
			return queryParser.Parse(queryString);
		}

		private void AssignWordLists(SearchRequest request)
		{
			// protect from NullReferenceException

			allWordsList = GetSafeWordList(request.AllWordsString);
			withoutWordList = GetSafeWordList(request.WithoutWordString);
			leastOneWordList = GetSafeWordList(request.LeastOneWordString);	
			
			exactPhrase = request.ExactPhraseString;
		}

		private static List<string> GetSafeWordList(string searchString)
		{
			List<string> searchWords = new List<string>();

			if(!string.IsNullOrEmpty(searchString))
			{
				searchWords = SearchRequestAssistant.Instance.GetCorrectWordListBySearchString(searchString);
			}

			return searchWords;
		}

		private void EscapeWordLists()
		{
			// A single builder is reused by clearing it for each word.
			StringBuilder stringBuilder = new StringBuilder();
			List<List<string>> wordLists = new List<List<string>>
				                            {
				                            	allWordsList, 
												withoutWordList, 
												leastOneWordList 
				                            };

			foreach (List<string> wordList in wordLists)
			{
				for (int j = 0; j < wordList.Count; j++)
				{
					string word = wordList[j];
					wordList[j] = EscapeWord(word, stringBuilder);
				}
			}

			// exactPhrase can be null. It passes through Append as an empty string and is then
			// skipped by the IsNullOrEmpty checks.
			exactPhrase = EscapeWord(exactPhrase, stringBuilder);
		}

		private string EscapeWord(string input, StringBuilder stringBuilder)
		{
			// clear string builder
			stringBuilder.Remove(0, stringBuilder.Length);
			
			// append input to string builder
			stringBuilder.Append(input);
			
			// escape queries
			foreach (string escapedString in escapedStrings)
			{
				string replacement = escapingString + escapedString;
				stringBuilder.Replace(escapedString, replacement);
			}

			return stringBuilder.ToString();
		}


		/// <summary>
		/// Gets the search query string.
		/// </summary>
		/// <returns></returns>
		private string GetSearchQueryFromSearchRequest()
		{
			StringBuilder queryBuilder = new StringBuilder();

			// first add words from all words text box 
			// query : [title|shortdesciption|description] : z~ and [title|shortdesciption|description] : y~
			if (allWordsList.Count > 0)
			{
				// Each word gets "~", which makes it a fuzzy term. For example, ["red","car"]
				// becomes "red~ AND car~".
				string query = Join(allWordsList.ToArray(), andOperator, true);
				AppendForAllFields(query, queryBuilder);
			}

			// add phrase if it exsits
			if (!string.IsNullOrEmpty(exactPhrase))
			{
				if (queryBuilder.Length > 0)
				{
					// The all-words group, the phrase, and the any-word group are OR-ed together,
					// so any one of them matching is enough.
					queryBuilder.Append(orOperator);
				}

				AppendExactPhraseQuery(queryBuilder);
			}

			// words that are added with or operator (at least one word)
			if (leastOneWordList.Count > 0)
			{
				if (queryBuilder.Length > 0)
				{
					queryBuilder.Append(orOperator);
				}

				string query = Join(leastOneWordList.ToArray(), orOperator, true);
				AppendForAllFields(query, queryBuilder);
			}

			// query : [title|shortdesciption|description] : (x~ or u~)
			if (withoutWordList.Count > 0 && queryBuilder.Length > 0)
			{
				// Everything built so far is wrapped in brackets so that AND NOT applies to the
				// whole positive query. For example, "(A OR B) AND NOT (excluded)".
				queryBuilder.Insert(0, "(");
				queryBuilder.Append(")");
				queryBuilder.Append(notOperator);

				string query = Join(withoutWordList.ToArray(), orOperator, true);
				AppendForAllFields(query, queryBuilder);
			}

			// Trim removes the trailing space left by the phrase format.
			return queryBuilder.ToString().Trim();
		}

		private void AppendForAllFields(string query, StringBuilder queryBuilder)
		{
			// query : (title : (x) OR shortdescription : (x) OR description : (x))
			queryBuilder.Append("(");
			int counter = 0;
			int counterFinal = searchableFields.Count - 1;
			foreach (string field in searchableFields)
			{
				bool last = counter == counterFinal;
				// The trailing " OR " is left off only for the last field, so the group is never
				// left with a dangling operator.
				string format = last ? "{0} : ({1})" : "{0} : ({1}) OR ";
				queryBuilder.AppendFormat(format, field, query);
				counter++;
			}
			queryBuilder.Append(")");
		}

		/// <summary>
		/// Merges all values in the list into a string with separator
		/// </summary>
		/// <param name="list">The list.</param>
		/// <param name="separator">The separator.</param>
		/// <param name="addSimilarWildcard">if set to <c>true</c> [add similar wildcard].</param>
		/// <returns></returns>
		private string Join(IEnumerable<string> list, string separator, bool addSimilarWildcard)
		{
			StringBuilder stringBuilder = new StringBuilder();
			
			foreach (string searchString in list)
			{
				if (stringBuilder.Length > 0)
				{
					stringBuilder.Append(separator);
				}

				stringBuilder.Append(searchString);
				
				if (addSimilarWildcard)
				{
					stringBuilder.Append(similarWildcard);
				}
			}

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Gets the exact phrase query.
		/// </summary>
		/// <param name="queryStringBuilder"></param>
		/// <returns></returns>
		private void AppendExactPhraseQuery(StringBuilder queryStringBuilder)
		{
			if (!string.IsNullOrEmpty(exactPhrase))
			{
				// Any remaining double quotes are stripped so the phrase cannot close its own
				// quotes early.
				string phraseQuery = string.Format("\"{0}\" ", exactPhrase.Replace("\"", string.Empty));
				AppendForAllFields(phraseQuery, queryStringBuilder);
			}
		}
	}
}
