/*
 * Maps the Product, Category and ContentPage types to their EntityType values for labelling search
 * results. The lookup is by exact type, so a subclass of these entities has no entry of its own.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Content;
using Core.DBO.Static;
using norteNia.Core.Config.Constants;

namespace Core.BLL.Searching
{
    public static class SearchUtility
    {
        /// <summary>
        /// Static and only read after initialisation, so every lookup shares this one dictionary.
        /// </summary>
        private static readonly Dictionary<Type, EntityType> entityTypeMapping = new Dictionary<Type, EntityType>
                                                                                     {
                                                                                         { typeof(Product), EntityType.Product },
                                                                                         { typeof(Category), EntityType.Category },
                                                                                         { typeof(ContentPage), EntityType.ContentPage }
                                                                                     };

        /// <summary>
        /// Throws ArgumentException naming the type when the type has no entry. This is how
        /// EntityConverter rejects items it cannot label.
        /// </summary>
        public static EntityType GetEntityType(Type type)
        {
            if(!entityTypeMapping.ContainsKey(type))
            {
                throw new ArgumentException(string.Format("Type \"{0}\" could not be found in searchable entity type mapping.", type.Name));
            }
            return entityTypeMapping[type];
        }
    }
}
