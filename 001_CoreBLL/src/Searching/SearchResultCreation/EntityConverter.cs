/*
 * Turns a searchable item into a SearchResult tagged with the item's entity type. The provider
 * registered for that type, if there is one, then adds its custom properties. The caller supplies
 * the provider map, and the constructor stores the reference it is given.
 */
using System.Collections.Generic;
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity;
using Core.DBO.Static;
using norteNia.DAL.BusinessObjects;

namespace Core.BLL.Searching.SearchResultCreation
{
    public class EntityConverter : IEntityConverter
    {
        readonly Dictionary<EntityType, ICustomFieldsProvider> customFieldsProviders;

        public EntityConverter(Dictionary<EntityType, ICustomFieldsProvider> customFieldsProviders)
        {
            this.customFieldsProviders = customFieldsProviders;
        }

        #region IEntityConverter Members

        /// <summary>
        /// SearchUtility.GetEntityType throws ArgumentException for item types outside its mapping,
        /// so conversion fails for those items. Relevance and IsFeatured are left at their defaults
        /// for the caller to set.
        /// </summary>
        public SearchResult GetSearchResult(ISearchableItem item)
        {
            var result = new SearchResult
                             {
                                 Item = item,
                                 EntityType = SearchUtility.GetEntityType(item.GetType())
                             };
            // Types without a provider, such as ContentPage in the factory's map, get a result
            // with an empty CustomProperties dictionary.
            if(customFieldsProviders.ContainsKey(result.EntityType))
            {
                var fieldsProvider = customFieldsProviders[result.EntityType];
                fieldsProvider.AddCustomFields(result, item);
            }
            return result;
        }

        #endregion
    }
}
