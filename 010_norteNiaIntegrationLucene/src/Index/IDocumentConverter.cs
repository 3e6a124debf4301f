/*
 * Maps an item of type T to the Lucene document indexed for it.
 */
using Lucene.Net.Documents;

namespace norteNia.Integration.Lucene.Index
{
    /// <summary>
    /// 文件转换器
    /// </summary>
    public interface IDocumentConverter<T>
    {
        Document GetDocument(T item);
    }
}
