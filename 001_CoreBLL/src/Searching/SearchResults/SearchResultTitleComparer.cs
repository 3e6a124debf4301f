/*
 * Orders search results ascending by item title, using the culture-sensitive string.CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Core.BLL.Searching.SearchResults
{
    public class SearchResultTitleComparer: Comparer<SearchResult>
    {

        public override int Compare(SearchResult x, SearchResult y)
        {
            return x.Item.Title.CompareTo(y.Item.Title);
        }
    }
}
