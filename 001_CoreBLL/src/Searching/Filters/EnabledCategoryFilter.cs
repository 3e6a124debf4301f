/*
 * Removes category search results that are not marked enabled. Results of all other entity types
 * are kept, in their original order.
 */
namespace Core.BLL.Searching.Filters {
    using System;
    using System.Collections.Generic;

    using Core.BLL.Searching.SearchResults;
    using Core.DBO.Static;

    public class EnabledCategoryFilter : ISearchFilter {
        public List<SearchResult> Filter(IList<SearchResult> items) {
            List<SearchResult> filteredResults = new List<SearchResult>();

            foreach (var item in items) {
                if (ItemIsValid(item)) {
                    filteredResults.Add(item);
                }
            }

            return filteredResults;
        }

        /// <summary>
        /// A category needs an Enabled custom property that is true, either as a bool or as text
        /// that Boolean.TryParse reads as true. A missing key, another type or unparseable text
        /// counts as disabled, so the category is dropped.
        /// </summary>
        private static bool ItemIsValid(SearchResult item) {
            if (item.EntityType != EntityType.Category) {
                return true;
            }

            if(!item.CustomProperties.ContainsKey(FieldNames.EnabledField)) {
                return false;
            }

            bool result;
            if (item.CustomProperties[FieldNames.EnabledField] is bool) {
                return (bool)item.CustomProperties[FieldNames.EnabledField];
            }

            string isEnabledString = item.CustomProperties[FieldNames.EnabledField] as string;

            if(isEnabledString == null) {
                return false;
            }

            if (Boolean.TryParse(isEnabledString, out result)) {
                return result;
            }

            return false;
        }
    }
}
