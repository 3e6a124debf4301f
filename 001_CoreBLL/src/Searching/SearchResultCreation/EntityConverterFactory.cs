/*
 * Builds an EntityConverter with custom-field providers for products and categories. Content pages
 * get no provider. Each call creates a new dictionary and new provider instances.
 */
using System.Collections.Generic;
using Core.DBO.Static;

namespace Core.BLL.Searching.SearchResultCreation
{
    public static class EntityConverterFactory
    {
        public static IEntityConverter CreateEntityConverter()
        {
            var converters = new Dictionary<EntityType, ICustomFieldsProvider>
                                {
                                    { EntityType.Product, new ProductCustomFieldsProvider() },
                                    { EntityType.Category, new CategoryCustomFieldsProvider() }
                                };
            IEntityConverter resultConverter = new EntityConverter(converters);
            return resultConverter;
        }
    }
}
