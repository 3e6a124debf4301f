using System.Collections.Generic;

namespace norteNia.Integration.Lucene.Index
{
    /// <summary>
    /// 搜索索引
    /// </summary>
    public interface ISearchIndex
    {

        /// <summary>
        /// 是否为空索引
        /// </summary>
        /// <returns>如果是空的则返回True，否则返回False</returns>
        bool IsEmpty();

        /// <summary>
        /// 创建索引
        /// </summary>
        void CreateIndex();

        /// <summary>
        /// 清空索引
        /// </summary>
        void Clear();

        /// <summary>
        /// 优化索引
        /// </summary>
        void Optimize();

        /// <summary>
        /// 添加索引文档
        /// </summary>
        /// <param name="document">Lucene的文档</param>
        void AddDocument(global::Lucene.Net.Documents.Document document);

        /// <summary>
        /// 添加索引文档列表
        /// </summary>
        /// <param name="documents">Lucene的文档列表</param>
        void AddDocuments(IEnumerable<global::Lucene.Net.Documents.Document> documents);

        /// <summary>
        /// 删除索引
        /// </summary>
        /// <param name="document">Lucene的文档</param>
        void RemoveDocument(global::Lucene.Net.Documents.Document document);

        /// <summary>
        /// 删除索引
        /// </summary>
        /// <param name="id">实体Id</param>
        void RemoveDocument(string id);
    }
}
