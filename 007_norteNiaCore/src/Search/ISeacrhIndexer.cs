namespace norteNia.Core.Search
{
    using System.Collections.Generic;

    /// <summary>
    /// Keeps the search index in step with items.
    /// </summary>
    public interface ISeacrhIndexer<T>
    {
        void AddItem(T item);

        void AddItems(IEnumerable<T> items);

        void RewriteItem(T item);

        void RemoveItem(T item);
    }
}
