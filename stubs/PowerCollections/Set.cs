// Stands in for Wintellect.PowerCollections (Set<T>), which NuGet does not serve: only the members
// that the project calls, kept over a HashSet<T>.
namespace Wintellect.PowerCollections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Unordered collection of distinct items.
    /// </summary>
    [Serializable]
    public class Set<T> : ICollection<T>
    {
        private readonly HashSet<T> items;

        public Set()
        {
            items = new HashSet<T>();
        }

        public Set(IEnumerable<T> collection)
        {
            items = new HashSet<T>(collection);
        }

        public Set(IEnumerable<T> collection, IEqualityComparer<T> equalityComparer)
        {
            items = new HashSet<T>(collection, equalityComparer);
        }

        public int Count
        {
            get { return items.Count; }
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false when an equal item was already there (it is then replaced, as in the original).
        /// </summary>
        public bool Add(T item)
        {
            bool existed = items.Remove(item);
            items.Add(item);
            return !existed;
        }

        void ICollection<T>.Add(T item)
        {
            Add(item);
        }

        public void AddMany(IEnumerable<T> collection)
        {
            foreach (T item in collection)
            {
                Add(item);
            }
        }

        public bool Remove(T item)
        {
            return items.Remove(item);
        }

        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        private Set<T> Clone()
        {
            return new Set<T>(items, items.Comparer);
        }

        public void UnionWith(IEnumerable<T> collection)
        {
            items.UnionWith(collection);
        }

        /// <summary>
        /// Unlike PowerCollections, which throws InvalidOperationException when the two sets
        /// compare items differently, this stub does not check and keeps this set's comparer.
        /// </summary>
        public Set<T> Intersection(Set<T> otherSet)
        {
            Set<T> result = Clone();
            result.items.IntersectWith(otherSet);
            return result;
        }

        public void DifferenceWith(IEnumerable<T> collection)
        {
            items.ExceptWith(collection);
        }

        public Set<T> Difference(Set<T> otherSet)
        {
            Set<T> result = Clone();
            result.DifferenceWith(otherSet);
            return result;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
