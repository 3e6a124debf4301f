/*
 * Orders search results so that every featured result ranks above every non-featured one. Among
 * non-featured results, higher relevance ranks above lower, and any relevance ranks above none. An
 * ascending sort therefore puts the best matches last.
 */
using System;
using System.Collections.Generic;

namespace Core.BLL.Searching.SearchResults
{
    public class SearchResultRelevanceComparer: Comparer<SearchResult>
    {
        public override int Compare(SearchResult x, SearchResult y)
        {
            // Two featured results are treated as equal, so their relevance values are never
            // compared.
            if(x.IsFeatured && y.IsFeatured)
            {
                return 0;
            }
            if(x.IsFeatured && !y.IsFeatured)
            {
                return 1;
            }
            if(!x.IsFeatured && y.IsFeatured)
            {
                return -1;
            }
            
            if(x.Relevance != null && y.Relevance != null)
            {
                // Math.Sign of the float difference gives -1, 0 or 1. For example, 0.8 against 0.5
                // yields 1.
                return Math.Sign(x.Relevance.Value - y.Relevance.Value);
            }
            
            if(x.Relevance != null && y.Relevance == null)
            {
                return 1;
            }
            
            if(x.Relevance == null && y.Relevance != null)
            {
                return -1;
            }
            
            return 0;
        }
    }
}
