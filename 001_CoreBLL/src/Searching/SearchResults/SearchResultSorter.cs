/*
 * Sorts a list of search results in place by a DAL Order. A relevance order uses a dedicated
 * comparison; any other property name is looked up by reflection, first on SearchResult and then
 * on ISearchableItem. The list is always sorted ascending and then reversed for a descending
 * order. The reflected property is kept in instance fields from SetSortProperty until the sort
 * finishes, so one sorter instance must not run concurrent Sort calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Core.DBO.Entity;
using norteNia.DAL.Queries.Orders;

namespace Core.BLL.Searching.SearchResults
{
    public class SearchResultSorter: ISearchResultsSorter
    {
        public void Sort(List<SearchResult> searchResults, Order sortOrder)
        {
            // A null order or an empty list leaves the list untouched and skips the relevance
            // reset below.
            if(sortOrder == null || searchResults.Count == 0)
            {
                return;
            }
            // Featured results get relevance 0 before sorting, which overwrites the Relevance
            // value on the caller's result objects. The relevance comparison still ranks them by
            // the featured flag first.
            foreach(var searchResult in searchResults)
            {
                if(searchResult.IsFeatured)
                {
                    searchResult.Relevance = 0f;
                }
            }
            var property = sortOrder.Property.PropertyName;
            if(property == SearchResult.PRelevance)
            {
                // In ascending order, featured results end up last, after all non-featured
                // results.
                searchResults.Sort(CompareResultsByRelevance);
            }
            else
            {
                // This must run before the sort, because PropertyComparison reads the fields it
                // sets through GetValue.
                SetSortProperty(property);
                searchResults.Sort(PropertyComparison);
            }
            // Reversing after an ascending sort gives descending order. List.Sort is not stable,
            // so equal results may appear in any relative order.
            if(!sortOrder.IsAscending)
            {
                searchResults.Reverse();
            }
        }

        /// <summary>
        /// Nulls sort before any value. Non-null values are compared through the first value's
        /// IComparable, and values that are not IComparable are treated as equal.
        /// </summary>
        private int PropertyComparison(SearchResult x, SearchResult y)
        {
            var valueX = GetValue(x);
            var valueY = GetValue(y);
            
            if(valueX == null && valueY == null)
            {
                return 0;
            }
            
            if(valueX != null && valueY == null)
            {
                return 1;
            }
            if(valueX == null && valueY != null)
            {
                return -1;
            }
            
            var comparableX = valueX as IComparable;
            if(comparableX != null)
            {
                // CompareTo receives the other value boxed. For example, two Title strings compare
                // as strings, and two null IDs never reach this line.
                return comparableX.CompareTo(valueY);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Reads the chosen property either from the result itself or from its Item, according to
        /// the flag set by SetSortProperty.
        /// </summary>
        private object GetValue(SearchResult x)
        {
            if(!sortPropertyInSearchItem)
            {
                return sortProperty.GetValue(x, null);
            }
            return sortProperty.GetValue(x.Item, null);
        }
        
        /// <summary>
        /// A SearchResult property takes precedence over an ISearchableItem property with the same
        /// name. For example, "EntityType" is read from the result and "Title" from the item. If
        /// neither type has the name, sortProperty becomes null and the sort fails when GetValue
        /// uses it.
        /// </summary>
        private void SetSortProperty(string propertyName)
        {
            var searchResultType = typeof(SearchResult);
            var searchResultProperty = searchResultType.GetProperty(propertyName);
            if(searchResultProperty != null)
            {
                sortProperty = searchResultProperty;
                sortPropertyInSearchItem = false;
                return;
            }
            var searchableItemType = typeof(ISearchableItem);
            var searchableItemProperty = searchableItemType.GetProperty(propertyName);
            sortProperty = searchableItemProperty;
            sortPropertyInSearchItem = true;
        }

        /// <summary>
        /// Featured results rank above non-featured ones and are equal to each other, so only
        /// non-featured pairs reach the relevance comparison.
        /// </summary>
        private static int CompareResultsByRelevance(SearchResult x, SearchResult y)
        {
            if(x.IsFeatured && !y.IsFeatured)
            {
                return 1;
            }
            if(!x.IsFeatured && y.IsFeatured)
            {
                return -1;
            }
            if(x.IsFeatured && y.IsFeatured)
            {
                return 0;
            }
            return CompareNonFeaturedResultsByRelevance(x, y);
        }

        /// <summary>
        /// Any relevance ranks above null, and a higher value ranks above a lower one. For example,
        /// 0.9 against 0.4 returns 1, and two nulls return 0.
        /// </summary>
        private static int CompareNonFeaturedResultsByRelevance(SearchResult x, SearchResult y)
        {
            if(x.Relevance != null && y.Relevance == null)
            {
                return 1;
            }
            if(x.Relevance == null && y.Relevance != null)
            {
                return -1;
            }
            if(x.Relevance == null && y.Relevance == null)
            {
                return 0;
            }
            var xRelevance = x.Relevance.Value;
            var yRelevance = y.Relevance.Value;
            if(xRelevance == yRelevance)
            {
                return 0;
            }
            // ReSharper disable ConvertIfStatementToReturnStatement
            if(xRelevance > yRelevance)
            // ReSharper restore ConvertIfStatementToReturnStatement
            {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// Set by SetSortProperty and read by GetValue during a property sort. It is not used for
        /// relevance sorts.
        /// </summary>
        private PropertyInfo sortProperty;
        private bool sortPropertyInSearchItem;
    }
}
