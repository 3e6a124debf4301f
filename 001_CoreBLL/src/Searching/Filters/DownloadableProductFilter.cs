/*
 * Drops product search results that the site options don't allow, based on each product's
 * downloadable flag. Results of other entity types pass through in their original order.
 */
namespace Core.BLL.Searching.Filters {
    using System;
    using System.Collections.Generic;

    using Core.BLL.Searching.SearchResults;
    using Core.DBO.Static;

    public class DownloadableProductFilter : ISearchFilter {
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
        /// Products with a missing or unreadable flag are dropped. A downloadable product is kept
        /// only if DownloadableProductsEnabled is set, and a non-downloadable one only if
        /// DeliveredProductsEnabled is set. With downloadable products off and delivered products
        /// on, only non-downloadable products remain.
        /// </summary>
        private static bool ItemIsValid(SearchResult item) {
            if(item.EntityType != EntityType.Product) {
                return true;
            }

            bool? isDownloadable = ProductIsDownloadable(item);
            if (!isDownloadable.HasValue) {
                return false;
            }
            bool isProductDownloadable = isDownloadable.Value;

            if (isProductDownloadable && !SiteOptionsCollection.Instance.CheckOption(
                    SiteOptions.DownloadableProductsEnabled)) {
                return false;
            }

            if (isProductDownloadable ||
                SiteOptionsCollection.Instance.CheckOption(SiteOptions.DeliveredProductsEnabled)) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Accepts a bool, or a string that Boolean.TryParse reads, such as True or false in any
        /// case. A missing key, another type or unparseable text gives null.
        /// </summary>
        private static bool? ProductIsDownloadable(SearchResult item) {
            if (!item.CustomProperties.ContainsKey(FieldNames.IsDownloadableField)) {
                return null;
            }

            bool result;
            if (item.CustomProperties[FieldNames.IsDownloadableField] is bool) {
                return (bool)item.CustomProperties[FieldNames.IsDownloadableField];
            }

            string isDownloadableString = item.CustomProperties[FieldNames.IsDownloadableField] as string;

            if (isDownloadableString == null) {
                return null;
            }
 
            if (Boolean.TryParse(isDownloadableString, out result)) {
                return result;
            }

            return null;
        }
    }
}
