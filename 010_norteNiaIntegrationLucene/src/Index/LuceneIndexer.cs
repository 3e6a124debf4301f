/*
 * Indexes T items by converting each one with DocumentConverter and passing the Lucene document to
 * SearchIndex. Both properties must be set before any method is called.
 */
using System.Collections.Generic;
using norteNia.Core.Extension;
using norteNia.Core.Search;
namespace norteNia.Integration.Lucene.Index
{
    /// <summary>
    /// Lucene搜索索引器
    /// </summary>
    public class LuceneIndexer<T> : ISeacrhIndexer<T>
    {
        public IDocumentConverter<T> DocumentConverter{get;set;}
        public ISearchIndex SearchIndex{get;set;}

        public void AddItem(T item)
        {
            SearchIndex.AddDocument(DocumentConverter.GetDocument(item));
        }

        public void AddItems(IEnumerable<T> items)
        {
                // Uses the same converter as AddItem and hands all the results over in one call.
                SearchIndex.AddDocuments(items.ConvertAll(DocumentConverter.GetDocument));
        }

        public void RewriteItem(T item)
        {
            // Removal is requested before the add, so the new document is written last.
            RemoveItem(item);
            AddItem(item);
        }

        public void RemoveItem(T item)
        {
            // An empty index has nothing to remove, so the call is skipped.
            if(!SearchIndex.IsEmpty()) {
                SearchIndex.RemoveDocument(DocumentConverter.GetDocument(item));
            }
        }

    }
}
