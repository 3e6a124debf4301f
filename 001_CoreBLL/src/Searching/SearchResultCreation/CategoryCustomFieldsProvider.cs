/*
 * Adds a category's Enabled flag to a search result's custom properties under the key "Enabled".
 * Items that are not categories leave the result unchanged.
 */
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity;
using Core.DBO.Entity.Categories;

namespace Core.BLL.Searching.SearchResultCreation
{
    public class CategoryCustomFieldsProvider : ICustomFieldsProvider
    {
        #region ICustomFieldsProvider Members

        public void AddCustomFields(SearchResult searchResult, ISearchableItem item)
        {
            var category = item as Category;
            if(category != null)
            {
                searchResult.CustomProperties["Enabled"] = category.Enabled;
            }
        }

        #endregion
    }
}
