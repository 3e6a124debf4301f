/*
 * Caches every entity of type T in memory, keyed by primary key, loading them through
 * Factory<T>.Current.GetAll. The protected constructor fills the cache at once, so instances come
 * only from derived classes. UpdateCollection can be called again to reload, and the indexer
 * reloads when the cache is empty. Enumeration walks the cached values without reloading.
 */
using System;
using System.Collections.Generic;

using norteNia.DAL.BusinessObjects;

namespace norteNia.DAL.Common
{
    /// <summary>
    /// Static collection of static entities such as {Location, Role, User}
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class StaticEntityCollection<T> : IEnumerable<T>
        where T : class, IBusinessObject, new()
    {
        #region Constructors
        protected StaticEntityCollection() :
            base()
        {
            UpdateCollection();
        } 
        #endregion

        #region Collection
        private Dictionary<Int32?, T> staticCollection = new Dictionary<Int32?,T>();
        public Dictionary<Int32?, T> StaticCollection
        {
            get { return staticCollection; }
            set { staticCollection = value; }
        }
        #endregion

        #region Indexers
        /// <summary>
        /// Check if collection contain entity with specified id.
        /// </summary>
        /// <param name="entityID">The entity ID.</param>
        /// <returns></returns>
        public Boolean ContainsKey(Int32? entityID)
        {
            return StaticCollection.ContainsKey(entityID);
        }

        /// <summary>
        /// Gets the <see cref="Object"/> at the specified ID.
        /// </summary>
        public T this[Int32? entityID]
        {
            get
            {
                // An empty cache is refilled before the lookup, so if the source really has no
                // rows, every read queries again; an ID that is not present throws
                // KeyNotFoundException from the dictionary.
                if (staticCollection.Count == 0) UpdateCollection();
                return StaticCollection[entityID];
            }
            set
            {
                StaticCollection[entityID] = value;
            }
        } 
        #endregion

        #region Update
        /// <summary>
        /// Updates the collection.
        /// </summary>
        public void UpdateCollection()
        {
            // Clearing first drops entities that are no longer returned; because the indexer
            // assignment below overwrites, a duplicate key keeps the last entity returned.
            staticCollection.Clear();
            var entities = BusinessObjects.Factory<T>.Current.GetAll();
            foreach (T item in entities)
            {
                staticCollection[item.PrimaryKeyValue] = item;
            }
        } 
        #endregion

        #region IEnumerable<T> Members
        public IEnumerator<T> GetEnumerator()
        {
            return StaticCollection.Values.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
    }
}
