/*
 * Declares a disposable Lucene index writer that adds documents, optionally with a given analyzer,
 * and can optimize and close the index.
 */
using System;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;

namespace Core.BLL.Searching.Index
{
    public interface ILuceneIndexWriter : IDisposable
    {
        void AddDocument(Document document);

        void AddDocument(Document document, Analyzer analyzer);

        void Optimize();

        void Close();
    }
}
