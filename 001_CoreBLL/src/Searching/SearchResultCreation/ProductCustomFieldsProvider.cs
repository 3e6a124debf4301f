/*
 * Copies a product's IsDigital flag into a search result's custom properties under the key
 * "IsDownloadable". Items that are not products leave the result unchanged.
 */
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity;
using Core.DBO.Entity.Products;

namespace Core.BLL.Searching.SearchResultCreation
{
    public class ProductCustomFieldsProvider : ICustomFieldsProvider
    {
        #region ICustomFieldsProvider Members

        public void AddCustomFields(SearchResult searchResult, ISearchableItem item)
        {
            var product = item as Product;
            if(product != null)
            {
                searchResult.CustomProperties["IsDownloadable"] = product.IsDigital;
            }
        }

        #endregion
    }
}
