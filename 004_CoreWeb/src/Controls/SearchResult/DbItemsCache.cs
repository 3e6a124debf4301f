/*
 * Keeps, for each entity type, the IDs of database items to load and the items once they are
 * loaded. Callers first register IDs with RegisterItem, then call FillCache, which runs one IN
 * query per entity type through that type's factory, and finally read items with GetDatabaseItem.
 * Before filling, or when a registered ID is not found in the database, the stored value stays
 * null.
 */
namespace Core.Web.Controls.SearchResult
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Core.DBO.Static;
    using norteNia.Core.Utilities;
    using Core.DBO.Entity;
    using norteNia.DAL.BusinessObjects;
    using norteNia.DAL.Queries.Expressions;

    /// <summary>
    /// Default implementation of <see cref="IDbItemsCache"/>. Uses <see cref="Dictionary{TKey,TValue}"/> to cache items.
    /// </summary>
    public class DbItemsCache : IDbItemsCache
    {
        private readonly Dictionary<EntityType, Dictionary<int, ISearchableItem>> cache;

        private readonly Dictionary<EntityType, IFactory> factories;

        private readonly Dictionary<EntityType, string> primaryKeyProperties;

        public DbItemsCache()
        {
            factories = new Dictionary<EntityType, IFactory>
            {
                { EntityType.Product, Factory<DBO.Entity.Products.Product>.Current },
                { EntityType.Category, Factory<DBO.Entity.Categories.Category>.Current },
                { EntityType.ContentPage, Factory<DBO.Entity.Content.ContentPage>.Current }
            };

            // Every EntityType value gets an inner dictionary here, so the per-type lookups below
            // do not fail for a defined enum value.
            cache = new Dictionary<EntityType, Dictionary<int, ISearchableItem>>();
            foreach (EntityType type in Enum.GetValues(typeof(EntityType)))
            {
                cache[type] = new Dictionary<int, ISearchableItem>();
            }

            primaryKeyProperties = new Dictionary<EntityType, string>
            {
                { EntityType.Product, "ProductID" },
                { EntityType.Category, "CategoryID" },
                { EntityType.ContentPage, "ContentPageID" },
            };
        }

        public void RegisterItem(EntityType entityType, int entityID)
        {
            // Adds the ID with a null placeholder; registering an ID again resets any loaded item
            // to null until the next fill.
            cache[entityType][entityID] = null;
        }

        public void UnregisterItem(EntityType entityType, int entityID)
        {
            // Removing an ID that was never registered does nothing.
            cache[entityType].Remove(entityID);
        }

        public void FillCache()
        {
            foreach (KeyValuePair<EntityType, Dictionary<int, ISearchableItem>> entries in cache)
            {
                var entityType = entries.Key;
                var entityCache = entries.Value;
                FillEntityCache(entityType, entityCache);
            }
        }

        public ISearchableItem GetDatabaseItem(EntityType entityType, int entityID)
        {
            // Throws KeyNotFoundException for an ID that was never registered.
            return cache[entityType][entityID];
        }

        private void FillEntityCache(EntityType entityType, Dictionary<int, ISearchableItem> entityCache)
        {
            // The keys are copied into a list for the query, and the results are then written back
            // under each item's ID.
            var itemIDs = new List<int>(entityCache.Keys);
            List<ISearchableItem> searchableItems = GetDbItems(entityType, itemIDs);
            foreach (ISearchableItem item in searchableItems)
            {
                entityCache[item.ID] = item;
            }
        }

        private List<ISearchableItem> GetDbItems(EntityType entityType, List<int> itemsIDs)
        {
            // An empty ID list returns before the factory lookup, so a type with no entry in
            // factories causes no error as long as nothing is registered for it.
            if (ArrayUtility.IsNullOrEmpty(itemsIDs))
            {
                return new List<ISearchableItem>();
            }

            ICriterion criterion = GetDbItemsCriterion(entityType, itemsIDs);
            IFactory factory = factories[entityType];
            IList entities = factory.GetItems(criterion);
            return ArrayUtility.ConvertToType<ISearchableItem>(entities);
        }

        private ICriterion GetDbItemsCriterion(EntityType entityType, List<int> itemsIDs)
        {
            string primaryKeyProperty = primaryKeyProperties[entityType];
            ICriterion criterion = Expression.In(primaryKeyProperty, itemsIDs);
            return criterion;
        }
    }
}
